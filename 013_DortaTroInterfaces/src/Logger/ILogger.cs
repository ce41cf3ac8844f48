using System;

namespace DortaTro.Interfaces.Logger
{
    /// <summary>
    /// Defines a logger that provides concrete levels of logging
    /// </summary>
    public interface ILogger
	{
        /// <summary>
        /// Gets the current logging level
        /// </summary>
		LoggingLevel LoggingLevel { get; }

        /// <summary>
        /// Performs debug level logging
        /// </summary>
        /// <param name="componentName">Name of the component writing the log entry</param>
        /// <param name="message">Message to log</param>
        void Debug(string componentName, string message);

        /// <summary>
        /// Performs error level logging.  The method appends the exception details to the log message.
        /// </summary>
        /// <param name="componentName">Name of the component writing the log entry</param>
        /// <param name="message">Message to log</param>
        /// <param name="exception">Exception object whose details will be appended to the log message</param>
        void Error(string componentName, String message, Exception exception);

        /// <summary>
        /// Performs error level logging.
        /// </summary>
        /// <param name="componentName">Name of the component writing the log entry</param>
        /// <param name="message">Message to log</param>
        void Error(string componentName, string message);

        /// <summary>
        /// Performs info level logging.
        /// </summary>
        /// <param name="componentName">Name of the component writing the log entry</param>
        /// <param name="message">Message to log</param>
        void Information(string componentName, string message);

        /// <summary>
        /// Performs warning level logging.
        /// </summary>
        /// <param name="componentName">Name of the component writing the log entry</param>
        /// <param name="message">Message to log</param>
        void Warning(string componentName, string message);

        /// <summary>
        /// Performs logging for the specified level
        /// </summary>
        /// <param name="level">Level of logging for this entry</param>
        /// <param name="componentName">Name of the component writing the log entry</param>
        /// <param name="message">Message to log</param>
        /// <param name="exception">Exception to log. This may be null.</param>
        void WriteLog(LoggingLevel level, string componentName, string message, Exception exception);
    }
}
