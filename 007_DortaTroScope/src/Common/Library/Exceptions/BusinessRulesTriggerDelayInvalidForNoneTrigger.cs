/*
 * Fixes both the cause and the text for a trigger delay set on a none trigger source, so callers
 * choose only the severity.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesTriggerDelayInvalidForNoneTrigger : BusinessRulesBaseException
    {
        public BusinessRulesTriggerDelayInvalidForNoneTrigger(Severity severity) : base(Cause.TriggerDelayInvalidForNoneTriggerSource, severity, "Trigger delay not allowed for none triggers")
        {
        }
    }
}
