using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace TALTANOR.Common
{
	/// <summary>
	/// Application-wide names, folders and settings shared by the TALTANOR parts.
	/// </summary>
	public static class CommonResources
	{
		/// <summary>
		/// The application's folder name under Program Files and under common application data.
		/// </summary>
		public static string CommAppDataFolder
		{
			get { return @"Dortatro Incorporated\ShopStream Connect"; }
		}

		/// <summary>
		/// The application's folder under common application data.
		/// </summary>
		public static string ApplicationDataFolder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CommAppDataFolder); }
		}

		/// <summary>
		/// The market the application is installed for (appSettings "Market" of the application configuration).
		/// </summary>
		public static string Market
		{
			get { return ConfigurationManager.AppSettings["Market"] ?? string.Empty; }
		}

		/// <summary>
		/// The configuration file the application runs with.
		/// </summary>
		public static string Application_Configuration
		{
			get { return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile; }
		}

		public static string StagingConfigFileLocation
		{
			get { return ConfigFileLocation("Staging"); }
		}

		public static string SandboxConfigFileLocation
		{
			get { return ConfigFileLocation("Sandbox"); }
		}

		public static string RDConfigurationFileLocation
		{
			get { return ConfigFileLocation("RD"); }
		}

		/// <summary>
		/// The GUID of the application (its entry assembly's GuidAttribute), or empty if it has none.
		/// </summary>
		public static string Application_GUID
		{
			get
			{
				Assembly entry = Assembly.GetEntryAssembly();
				GuidAttribute guid = entry == null ? null : (GuidAttribute)Attribute.GetCustomAttribute(entry, typeof(GuidAttribute));
				return guid == null ? string.Empty : guid.Value;
			}
		}

		/// <summary>
		/// The mode last reported by the web service.
		/// </summary>
		public static string Application_Mode { get; set; }

		/// <summary>
		/// The web service version last reported by the web service.
		/// </summary>
		public static string WebServiceVersion { get; set; }

		// Configuration files for the other update channels sit in the "config files" folder
		// beside the application.
		private static string ConfigFileLocation(string name)
		{
			return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config files"), name + ".config");
		}
	}
}
