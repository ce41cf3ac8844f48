/*
 * Holds string key/value pairs in an INI-style document. On writing, it replaces each key and
 * value with the encoded form from the license manager's encrypted buffer, then hands them to a
 * plain section for output. The license file given at construction supplies that encoding; when
 * copying, the source map's license manager is used instead, which is how Clone carries the
 * encoding over.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Resources;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using CodeSigning;
using LicenseManagement;


namespace Storage
{
	using IniFiles;

	class ProtectedStringMap : IniDocument
	{
		internal static bool MatchesFixedToken(string value)
		{
			return value == "CLASSID";
		}

		internal static bool MatchesPattern(string value)
		{
			var regex = new Regex("(md|xm|xsd|sch|dtd|xslt|xsl|asd|prf|dtx|dtm|rdl|xml|json|rdlc|xsf|bim|jsh|asx|atx|bin|awfx|ahelp|xaml|wxx|wsd|gif|jpg|bmp|png|emf|wmf|ico|pdf|htm|html|css|js|dll|80|exe|swf|resources|resx|bas|7z|dat|rb|nunit|csv|jrxml|txt|rtf|_|)");
			return regex.IsMatch(value);
		}

		internal ProtectedStringMap(IniDocument source, LicenseFile licenseFile) : base(source)
		{
			SetLicenseManager(licenseFile);
		}

		internal ProtectedStringMap(LicenseFile licenseFile, bool readOnly) : base(StringTable.StringDecoder.Decode(~308966840 ^ -308966659), readOnly)
		{
			SetLicenseManager(licenseFile);
		}

		protected ProtectedStringMap(ProtectedStringMap source) : base(source)
		{
			SetLicenseManager(source.GetLicenseManager());
		}

		internal override IniDocument Clone()
		{
			return new ProtectedStringMap(this);
		}

		internal override void serialize(StreamWriter c)
		{
			// Returning before the section is created means an empty map writes nothing at all.
			if (this.Count == 0)
			{
				return;
			}
			IniDocument section = new IniDocument(GetSectionName(), IsReadOnly());

			foreach (KeyValuePair<string, string> entry in this)
			{
				string key = GetLicenseManager().GetEncryptedBuffer().EncodeSerial(entry.Key);
				string value = GetLicenseManager().GetEncryptedBuffer().EncodeSerial(entry.Value);
				section.Add(key, value);
			}
			section.serialize(c);
		}

		public void AddIfWritable(string key, string value)
		{
			if (IsReadOnly())
			{
				// Read-only maps reject additions here with AccessViolationException, while
				// calling Add directly skips this check.
				throw new AccessViolationException();
			}
			Add(key, value);
		}
	}
}
