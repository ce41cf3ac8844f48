using IniFiles;
using LicenseManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace VersionRegistry
{
	internal class VersionMap : IniDocument
	{
		internal VersionMap(LicenseFile licenseFile, string sectionName, bool readOnly) : base(sectionName, readOnly)
		{
			this.SetLicenseManager(licenseFile);
		}

		protected VersionMap(VersionMap source) : base((IniDocument)source)
		{
			this.SetLicenseManager(source.GetLicenseManager());
		}

		internal Version GetVersion(string name)
		{
			Version version = new Version(0, 0, 0, 0);
			if (!this.ContainsKey(name))
			{
				return version;
			}
			// A value that does not match the pattern is taken as encoded and must match it once
			// decoded.
			string text = base[name];
			Regex regex = new Regex(StringTable.StringDecoder.Decode(-1693984603 ^ -144640854 ^ 1818698469));
			if (!regex.IsMatch(text))
			{
				text = GetLicenseManager().GetEncryptedBuffer().DecodeSerial(text);
				if (string.IsNullOrEmpty(text))
				{
					return version;
				}
				if (!regex.IsMatch(text))
				{
					return version;
				}
			}
			else if (IsReadOnly())
			{
				return version;
			}
			Match match = regex.Match(text);
			// The name captured in the value must equal the requested key, so a value copied under
			// another key reads as 0.0.0.0.
			if (match.Groups[StringTable.StringDecoder.Decode(1802689781 ^ 1802687365)].Value != name)
			{
				return version;
			}
			// Builds a three-part Version; its revision is left undefined.
			version = new Version(int.Parse(match.Groups[StringTable.StringDecoder.Decode(124325525 ^ 124325229)].Value), int.Parse(match.Groups[StringTable.StringDecoder.Decode(-815158218 ^ -815159248)].Value), int.Parse(match.Groups[StringTable.StringDecoder.Decode(~-1181392913 ^ 1181393924)].Value));
			return version;
		}

		internal override void serialize(StreamWriter writer)
		{
			// A read-only map writes nothing, not even its section header.
			if (this.IsReadOnly())
			{
				return;
			}
			Regex regex = new Regex(StringTable.StringDecoder.Decode(unchecked(-(693071139)) ^ -693068745));
			writer.WriteLine(string.Format(StringTable.StringDecoder.Decode(1637948850 ^ 1637949338), this.GetSectionName()));
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> keyValuePair in this)
			{
				string text;
				// Matching values are encoded before writing. An empty encoding is replaced by a
				// StringTable fallback.
				if (regex.IsMatch(keyValuePair.Value))
				{
					text = this.GetLicenseManager().GetEncryptedBuffer().EncodeSerial(keyValuePair.Value);
					if (string.IsNullOrEmpty(text))
					{
						text = StringTable.StringDecoder.Decode(-854840021 >> 2 ^ -213711680);
					}
				}
				else
				{
					text = keyValuePair.Value;
				}
				writer.WriteLine(string.Format(StringTable.StringDecoder.Decode(~432778444 ^ -432779003), keyValuePair.Key, text));
				dictionary[keyValuePair.Key] = text;
			}
			writer.WriteLine(Environment.NewLine);
			// Written values are stored back only after the loop, so the document is not changed
			// while it is being enumerated.
			foreach (KeyValuePair<string, string> keyValuePair2 in dictionary)
			{
				base[keyValuePair2.Key] = keyValuePair2.Value;
			}
		}

		internal static bool IsSectionMarker(string name)
		{
			return name == StringTable.StringDecoder.Decode(1125582137 ^ 1125582015);
		}

		internal override IniDocument Clone()
		{
			VersionMap copy = new VersionMap(this);
			foreach (KeyValuePair<string, string> keyValuePair in this)
			{
				Version version = this.GetVersion(keyValuePair.Key);
				// Rebuilds each value in plain form from GetVersion, so entries it cannot read are
				// cloned as 0.0.0.
				copy[keyValuePair.Key] = string.Format(StringTable.StringDecoder.Decode(-910795758 << 5 ^ 919309780), new object[]
				{
					keyValuePair.Key,
					version.Major,
					version.Minor,
					version.Build
				});
			}
			return copy;
		}
	}
}
