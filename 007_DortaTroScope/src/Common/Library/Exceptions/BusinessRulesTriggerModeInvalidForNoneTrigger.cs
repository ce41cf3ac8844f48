/*
 * Fixes both the cause and the text for a trigger mode set on a none trigger source, so callers
 * choose only the severity.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesTriggerModeInvalidForNoneTrigger : BusinessRulesBaseException
    {
        public BusinessRulesTriggerModeInvalidForNoneTrigger(Severity severity) : base(Cause.TriggerModeInvalidForNoneTriggerSource, severity, "Trigger mode not allowed for none triggers")
        {
        }
    }
}
