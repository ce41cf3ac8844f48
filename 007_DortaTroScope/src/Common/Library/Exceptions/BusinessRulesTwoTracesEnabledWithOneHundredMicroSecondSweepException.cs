/*
 * Reports the 100µs sweep rule with a fixed text meant for display; the embedded newline separates
 * the instruction from the prompt to press Ok.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesTwoTracesEnabledWithOneHundredMicroSecondSweepException : BusinessRulesBaseException
    {
        public BusinessRulesTwoTracesEnabledWithOneHundredMicroSecondSweepException(Cause cause, Severity severity) : base(cause, severity, "The 100µs sweep is only available for trace 1 and 2. You must turn off traces 3 and 4.\nPress 'Ok' to continue.")
        {
        }
    }
}
