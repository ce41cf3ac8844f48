/*
 * Static front for an ILogger: Initialize stores a logger and a component name, and every later
 * call passes that name with its message. Until Initialize runs with a non-null logger, each write
 * method does nothing and LoggingLevel reports Information. The state is static, so all callers
 * share one logger and name, and a later Initialize replaces both.
 */
using System;
using DortaTro.Interfaces.Logger;

namespace Dortatro.Scope.Common.Library
{
	public class Logging
	{
		#region Member Variables
		private static ILogger m_loggingService;
		private static string m_componentName;
		#endregion

		public static void Initialize(ILogger logger, string componentName)
		{
			m_loggingService = logger;
			m_componentName = componentName;
		}

		public static LoggingLevel LoggingLevel
		{
			get
			{
				if (m_loggingService == null)
					return LoggingLevel.Information;

				return m_loggingService.LoggingLevel;
			}
		}

		public static void Information(string message)
		{
			if (m_loggingService != null)
				m_loggingService.Information(m_componentName, message);
		}

		public static void Warning(string message)
		{
			if (m_loggingService != null)
				m_loggingService.Warning(m_componentName, message);
		}

		public static void Error(string message, System.Exception exception)
		{
			if (m_loggingService != null)
			{
				// The message, exception message and stack trace are joined with no separator; a
				// null exception throws here once a logger is set.
				message = message + exception.Message + exception.StackTrace;
				m_loggingService.Error(m_componentName, message);
			}

		}

		public static void Error(string message)
		{
			if (m_loggingService != null)
				m_loggingService.Error(m_componentName, message);
		}

		public static void Debug(string message)
		{
			if (m_loggingService != null)
				m_loggingService.Debug(m_componentName, message);
		}

		public static void WriteLog(LoggingLevel level, string message, System.Exception exception)
		{
			if (m_loggingService != null)
				m_loggingService.WriteLog(level, m_componentName, message, exception);
		}
	}
}
