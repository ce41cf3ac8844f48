using System;

namespace Dortatro.Localization.Framework
{
    /// <summary>
    /// Base of the exceptions whose message is shown to the user and written to the log; the
    /// derived classes supply the parameters of those messages.
    /// </summary>
    public class BaseException : Exception
    {
        public BaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected virtual object[] DisplayMessageParams
        {
            get { return new object[0]; }
        }

        protected virtual object[] LogMessageParams
        {
            get { return new object[0]; }
        }
    }
}
