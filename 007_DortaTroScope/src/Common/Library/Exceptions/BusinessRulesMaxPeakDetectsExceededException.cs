/*
 * Reports that too many PeakDetects are enabled, using a fixed text and a cause and severity
 * chosen by the caller.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesMaxPeakDetectsExceededException : BusinessRulesBaseException
    {
        public BusinessRulesMaxPeakDetectsExceededException(Cause cause, Severity severity) : base(cause, severity, "Only 2 PeakDetects can be enabled at one time")
        {
        }
    }
}
