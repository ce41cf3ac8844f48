/*
 * Fixes both the cause and the text for a trigger level set on a non-trace trigger source, so
 * callers choose only the severity.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesTriggerLevelInvalidForNonTraceTriggers : BusinessRulesBaseException
    {
        public BusinessRulesTriggerLevelInvalidForNonTraceTriggers(Severity severity) : base(Cause.TriggerLevelInvalidForNonTraceTriggerSource, severity, "Trigger level not allowed for non Trace triggers")
        {
        }
    }
}
