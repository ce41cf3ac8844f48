using System;
using Dortatro.Diagnostics.Products.CLI;
using IniFiles;
using LicenseManagement;

namespace Licensing2
{
	/// <summary>
	/// A module section of the INI licence ("[Module...]"): the module's file, enable code, menu
	/// selection and language, read from the entries of the same names.
	/// </summary>
	internal class ModuleLicense : IniDocument, IModule
	{
		private const string Marker = "Module";

		internal static bool HasModuleMarker(string sectionName)
		{
			return sectionName != null && sectionName.StartsWith(Marker, StringComparison.OrdinalIgnoreCase);
		}

		internal ModuleLicense(LicenseFile licenseFile, string sectionName, bool readOnly) : base(sectionName, readOnly)
		{
			SetLicenseManager(licenseFile);
		}

		protected ModuleLicense(ModuleLicense source) : base(source)
		{
		}

		internal override IniDocument Clone()
		{
			return new ModuleLicense(this);
		}

		private string Get(string key)
		{
			string value;
			return TryGetValue(key, out value) ? value : string.Empty;
		}

		public string Name
		{
			get { return GetSectionName(); }
		}

		public string FileName
		{
			get { return Get(nameof(FileName)); }
		}

		public string EnableCode
		{
			get { return Get(nameof(EnableCode)); }
		}

		public string MenuSelection
		{
			get { return Get(nameof(MenuSelection)); }
		}

		public string Language
		{
			get { return Get(nameof(Language)); }
		}
	}
}
