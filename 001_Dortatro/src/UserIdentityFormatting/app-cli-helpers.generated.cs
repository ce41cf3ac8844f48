/*
 * Turns a license user identity into display text: one method picks a label from the application
 * type, and the other formats name, address and application into one string, putting placeholder
 * text in for each null field. All text comes from StringTable.StringDecoder rather than literals.
 */
using System;



namespace UserIdentityFormatting
{
    class FormattedUserIdentity:Dortatro.Diagnostics.Products.CLI.LicenseUserIdentity
            {
                    /// <summary>
                    /// Copies the fields through the base copy constructor, so a null identity
                    /// throws there before this body runs.
                    /// </summary>
                    internal FormattedUserIdentity(Dortatro.Diagnostics.Products.CLI.LicenseUserIdentity c) : base (c)
                    {
                    }
                    internal string GetApplicationTypeLabel()
                {

                            // Any application type other than ClientApplication, including the default
                            // value, falls through to the second label.
                            if (this.ApplicationType == Dortatro.Diagnostics.Products.CLI.HostApplicationType.ClientApplication)
                            {
                                return StringTable.StringDecoder.G5wsoQCN9T(100476369^100481483);
                            }
                            else
                            {
                                return StringTable.StringDecoder.G5wsoQCN9T(1125129270^1125122168);
                            }


                }
                    internal string ToDisplayString()
                {
                    // Only null fields get placeholder text; an empty string is passed through
                    // unchanged, since each check tests for null alone.
                    return String.Format(StringTable.StringDecoder.G5wsoQCN9T(1847323457^1847326527), (this.Name == null ? StringTable.StringDecoder.G5wsoQCN9T(-969948085^-1517085374^1673315783) : this.Name), (this.Address == null ? StringTable.StringDecoder.G5wsoQCN9T(1793040324^1793032970) : this.Address), (this.Application == null ? StringTable.StringDecoder.G5wsoQCN9T(-1067446928^-1067445826) : this.Application));

                }
    }
}
