using System;

namespace TALTANOR.Update.Interface
{
    /// <summary>
    /// Thrown when an update check cannot reach the server.
    /// </summary>
    public class InternetNotAvailableException : Exception
    {
        public InternetNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
