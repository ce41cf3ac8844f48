/*
 * Wraps a license user identity to produce display text: a label chosen by application type, and
 * one formatted line of name, address and application, each with a string-table fallback when
 * null.
 */
using Dortatro.Diagnostics.Products.CLI;

namespace LicenseIdentity
{
	internal class CliUserIdentity : LicenseUserIdentity
	{
		internal CliUserIdentity(LicenseUserIdentity identity) : base(identity)
		{
		}

		internal string ResolveApplicationLabel()
		{
			switch (this.ApplicationType)
			{
				case global::Dortatro.Security.ApplicationType.Client:
					return global::StringTables.StringDecryptor.v0FcesjPln(unchecked(-558299477 + -1747779737) ^ 1988894704);
			}
			// Any application type other than Client falls through to this default label.
			return global::StringTables.StringDecryptor.v0FcesjPln(1769653956 >> 4 ^ 110605946);
		}

		internal string FormatUserDetails()
		{
			return string.Format(global::StringTables.StringDecryptor.v0FcesjPln(108493522 << 1 ^ 216985570), (object)(base.Name ?? global::StringTables.StringDecryptor.v0FcesjPln(-345080630 << 3 ^ 1534328006)), (object)(base.Address ?? global::StringTables.StringDecryptor.v0FcesjPln(-346285714 ^ -346291208)), (object)(base.Application ?? global::StringTables.StringDecryptor.v0FcesjPln(452252394 ^ 452249724)));
		}
	}
}
