using System;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;

namespace TALTANOR.Common
{
	public static class CommonUtilities
	{
		/// <summary>
		/// True while the online update service (OnlineUpdateService.exe) is running.
		/// </summary>
		public static bool OUSRunning
		{
			get
			{
				Process[] processes = Process.GetProcessesByName("OnlineUpdateService");
				foreach (Process process in processes)
					process.Dispose();
				return processes.Length > 0;
			}
		}

		/// <summary>
		/// Removes the application's entry from the current user's Run key, so it does not start
		/// by itself while it is being updated.
		/// </summary>
		public static void stopTALTANORAutoStart()
		{
			try
			{
				Assembly entry = Assembly.GetEntryAssembly();
				if (entry == null)
					return;

				using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true))
				{
					if (run != null && run.GetValue(entry.GetName().Name) != null)
						run.DeleteValue(entry.GetName().Name);
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLine("CommonUtilities.stopTALTANORAutoStart: " + ex.Message);
			}
		}
	}
}
