/*
 * Reports the combined PeakDetect and Filter limit with a fixed text, while the caller still
 * supplies both the cause and the severity.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesMaxCombinedPeakDetectFilterException : BusinessRulesBaseException
    {
        public BusinessRulesMaxCombinedPeakDetectFilterException(Cause cause, Severity severity) : base(cause, severity, "Total PeakDetect and Filter at 1ms and 2ms sweeps limited to 2")
        {
        }
    }
}
