using System.Collections.Generic;
using IniFiles;
using LicenseManagement;
using LicenseModels;
using StringDecoder = StringTable.StringDecoder;

namespace ApplicationOptions
{
	/// <summary>
	/// The options section of an INI licence: one entry per option, its name mapped to its
	/// activation code. BuildOptionLicenses turns each option into a LicenseEntry.
	/// </summary>
	internal class ApplicationOptionSet : IniDocument
	{
		// The options section's (hidden) name, as LicenseFile looks it up.
		private static string SectionName
		{
			get { return StringDecoder.Decode(-770625965 ^ -770625691); }
		}

		internal static bool IsReservedKey(string name)
		{
			return name == SectionName;
		}

		internal ApplicationOptionSet(LicenseFile licenseFile, bool readOnly) : base(SectionName, readOnly)
		{
			SetLicenseManager(licenseFile);
		}

		protected ApplicationOptionSet(ApplicationOptionSet source) : base(source)
		{
		}

		internal override IniDocument Clone()
		{
			return new ApplicationOptionSet(this);
		}

		/// <summary>
		/// Builds one licence entry per option, keyed and named by the option name and holding the
		/// option's activation code.
		/// </summary>
		internal Dictionary<string, LicenseEntry> BuildOptionLicenses()
		{
			Dictionary<string, LicenseEntry> licenses = new Dictionary<string, LicenseEntry>();
			foreach (KeyValuePair<string, string> option in this)
			{
				LicenseEntry entry = new LicenseEntry(option.Key, IsReadOnly());
				entry.SetLicenseManager(GetLicenseManager());
				entry.SetDisplayName(option.Key);
				entry.Add(StringDecoder.Decode(1382), option.Value);
				licenses[option.Key] = entry;
			}
			return licenses;
		}
	}
}
