/*
 * Carries a business-rule violation as a cause, a severity and a text, all read-only after
 * construction. None of the constructors passes a message to Exception, so Message keeps the
 * framework default and the rule's wording is reachable only through Text. The subclasses below
 * fix the text, and some also fix the cause.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesBaseException : Exception
    {
        private Cause cause;
        private Severity severity;
        /// <summary>
        /// Stays empty unless the three-argument constructor sets it, and that constructor can also
        /// store null here.
        /// </summary>
        private string text = string.Empty;

        /// <summary>
        /// Severity is left at its type's default value when only a cause is given.
        /// </summary>
        public BusinessRulesBaseException(Cause cause)
        {
            this.cause = cause;
        }

        public BusinessRulesBaseException(Cause cause, Severity severity)
        {
            this.cause = cause;
            this.severity = severity;
        }

        public BusinessRulesBaseException(Cause cause, Severity severity, string text)
        {
            this.cause = cause;
            this.severity = severity;
            this.text = text;
        }

        public Cause Cause
        {
            get
            {
                return cause;
            }
        }

        public Severity Severity
        {
            get
            {
                return severity;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        /// <summary>
        /// Save the Exception
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base exception data is written first, then the three values are added under the
            // names Cause, Severity and Text.
            base.GetObjectData(info, context);
            info.AddValue("Cause", this.Cause);
            info.AddValue("Severity", this.Severity);
            info.AddValue("Text", this.Text);
        }
    }
}
