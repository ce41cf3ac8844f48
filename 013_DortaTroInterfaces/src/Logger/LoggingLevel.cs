namespace DortaTro.Interfaces.Logger
{
    /// <summary>
    /// Level of logging.
    /// </summary>
    public enum LoggingLevel
	{
        /// <summary>
        /// Debug logging level
        /// </summary>
        Debug,
        /// <summary>
        /// Informational logging level
        /// </summary>
        Information,
        /// <summary>
        /// Warning logging level
        /// </summary>
        Warning,
        /// <summary>
        /// Error logging level
        /// </summary>
        Error,
        /// <summary>
        /// Fatal logging level
        /// </summary>
        Fatal
    }
}
