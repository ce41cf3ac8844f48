/*
 * Holds string key/value settings as a ProductRecord and checks keys against a stored key and a
 * stored regex pattern. When written out, each key and value is first passed through GDs8vPD8Wr on
 * the object that QjNUPZcpJE() returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace AppConfig {
	using SSKpMoUYqRKPGZGFujc;
	internal class SettingsDictionary : ProductRecord {
		internal static bool IsDefaultKey(string key) {
			bool isDefault = key == StringTables.StringDecryptor.v0FcesjPln(16);
			return isDefault;
		}

		internal static bool MatchesPattern(string key) {
			Regex regex = new Regex(StringTables.StringDecryptor.v0FcesjPln(520));
			bool isMatch = regex.IsMatch(key);
			return isMatch;
		}

		protected SettingsDictionary(SettingsDictionary source) : base(source) {
			Bootstrap.LicenseBootstrapper.bT1hjcaJtx();
			AgHUZVX0fu(source.QjNUPZcpJE());
		}

		internal override ProductRecord Clone() {
			return new SettingsDictionary(this);
		}

		internal override void serialize(StreamWriter writer) {
			// An empty dictionary writes nothing, not even an empty record.
			if (Count == 0) {
				return;
			}
			// Transformed entries go into a new record, so this dictionary's own entries stay
			// unchanged.
			ProductRecord encoded = new ProductRecord(IGPUleB5o1(), G7lUM2uLZu());
			foreach (KeyValuePair<string, string> entry in this) {
				string encodedKey = QjNUPZcpJE().VkWUCs0OEw().GDs8vPD8Wr(entry.Key);
				string encodedValue = QjNUPZcpJE().VkWUCs0OEw().GDs8vPD8Wr(entry.Value);
				encoded.Add(encodedKey, encodedValue);
			}
			encoded.serialize(writer);
		}

		public void AddChecked(string key, string value) {
			// Adding is refused whenever G7lUM2uLZu() returns true.
			if (G7lUM2uLZu()) {
				throw new AccessViolationException();
			}
			Add(key, value);
		}
	}
}
