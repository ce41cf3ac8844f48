using System;
using System.Diagnostics;
using System.IO;

namespace TALTANOR.Common
{
	/// <summary>
	/// Writes time-stamped lines to the application log (TALTANOR.log in the application data
	/// folder) and to the trace listeners. Logging never throws.
	/// </summary>
	public static class Logger
	{
		private static readonly object sync = new object();

		public static string LogFile
		{
			get { return Path.Combine(CommonResources.ApplicationDataFolder, "TALTANOR.log"); }
		}

		public static void WriteLine(string message)
		{
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message;
			Trace.WriteLine(line);
			try
			{
				lock (sync)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
					File.AppendAllText(LogFile, line + Environment.NewLine);
				}
			}
			catch (Exception)
			{
				// the log is best effort
			}
		}
	}
}
