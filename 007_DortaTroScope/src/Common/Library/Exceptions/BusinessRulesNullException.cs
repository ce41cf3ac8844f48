/*
 * Passes all three values straight to the base, so unlike its siblings the caller writes the text.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class BusinessRulesNullException : BusinessRulesBaseException
    {
        public BusinessRulesNullException(Cause cause, Severity severity, string text) : base(cause, severity, text)
        {
        }
    }
}
