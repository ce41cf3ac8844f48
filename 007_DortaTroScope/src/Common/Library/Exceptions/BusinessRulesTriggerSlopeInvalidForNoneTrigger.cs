/*
 * Fixes both the cause and the text for a trigger slope set on a none trigger source, so callers
 * choose only the severity.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesTriggerSlopeInvalidForNoneTrigger : BusinessRulesBaseException
    {
        public BusinessRulesTriggerSlopeInvalidForNoneTrigger(Severity severity) : base(Cause.TriggerSlopeInvalidForNoneTriggerSource, severity, "Trigger slope not allowed for none triggers")
        {
        }
    }
}
