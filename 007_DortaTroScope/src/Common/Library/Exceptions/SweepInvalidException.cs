/*
 * Signals an invalid sweep; unlike the business-rule exceptions, its text becomes Message.
 */
using System;

namespace Dortatro.Scope.Common.Library.Exceptions
{
    [Serializable()]
    public class SweepInvalidException : Exception
    {
        public SweepInvalidException(string text) : base(text)
        {
        }
    }
}
