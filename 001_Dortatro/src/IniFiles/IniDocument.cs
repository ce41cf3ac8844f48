using System.Collections.Generic;
using System.IO;
using System.Text;
using LicenseManagement;

namespace IniFiles
{
	/// <summary>
	/// One section of an INI licence file: its name and its key/value entries. Sections that need
	/// the licence (validator, status) hold the LicenseFile they belong to.
	/// </summary>
	internal class IniDocument : Dictionary<string, string>
	{
		private readonly string sectionName;
		private readonly bool readOnly;
		private LicenseFile licenseManager;

		internal IniDocument(string sectionName, bool readOnly)
		{
			this.sectionName = sectionName;
			this.readOnly = readOnly;
		}

		internal IniDocument(IniDocument source) : base(source)
		{
			this.sectionName = source.sectionName;
			this.readOnly = source.readOnly;
			this.licenseManager = source.licenseManager;
		}

		internal void SetLicenseManager(LicenseFile licenseFile)
		{
			this.licenseManager = licenseFile;
		}

		internal LicenseFile GetLicenseManager()
		{
			return this.licenseManager;
		}

		internal string GetSectionName()
		{
			return this.sectionName;
		}

		internal bool IsReadOnly()
		{
			return this.readOnly;
		}

		internal virtual IniDocument Clone()
		{
			return new IniDocument(this);
		}

		/// <summary>
		/// Writes the section header and its entries, followed by a blank line.
		/// </summary>
		internal virtual void serialize(StreamWriter writer)
		{
			writer.WriteLine("[" + this.sectionName + "]");
			foreach (KeyValuePair<string, string> entry in this)
			{
				writer.WriteLine(entry.Key + "=" + entry.Value);
			}
			writer.WriteLine();
		}

		/// <summary>
		/// The text a hash over the licence sections is computed from: the section name and its
		/// entries in order.
		/// </summary>
		internal string GetHashSource()
		{
			StringBuilder source = new StringBuilder(this.sectionName);
			foreach (KeyValuePair<string, string> entry in this)
			{
				source.Append(entry.Key).Append('=').Append(entry.Value);
			}
			return source.ToString();
		}
	}
}
