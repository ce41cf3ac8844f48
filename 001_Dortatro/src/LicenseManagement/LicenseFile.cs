using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Dortatro.Diagnostics.Products.CLI;
using Licensing2;
using LicenseModels;
using VersionRegistry;
using ApplicationOptions;
using Storage;
using LicensingCore;
using LicenseValidation;
using IniFiles;

namespace LicenseManagement
{
    /// <summary>
    /// This class is the implementation of the license management system
    /// </summary>
    internal class LicenseFile : IDisposable, ILicense, ILicenseInfo
    {
        private static DateTime tradeInDate = new DateTime(2007, 7, 7);
        private static readonly DateTime defaultExpirationDate = new DateTime(2007, 7, 7);
        private SaleStatus saleStatus;
        private AuthenticationStatus authenticationStatus;
        private DateTime? bundleSaleDate;
        private bool isBundleSaleFree;
        private LicenseStatus licenseStatus;
        private bool displayNotPaidInFullMessage;
        private bool displaySubsExpiredMessageStatus;
        private LicenseType licenseType;
        private string bundleUpgradeFromVersion;
        private bool isUtf8Encoded;
        private Dictionary<string, LicenseError> propertyStatus;

        // Keeps track of the state properties of the license code
        private Dictionary<string, IniDocument> sections = new Dictionary<string, IniDocument>();
        // Validates the signed, encrypted license code
        private LicenseValidator validator;
        private IniDocument currentSection; // current section being parsed

        // The INI file parser
        private IniParser iniParser;
        private bool loadFromFile = true; // Flag to indicate the code should be loaded from a file
        private bool isTestMode; // Flag to indicate that this is a TestMode code.

        public LicenseFile(string authenticationKey, byte[] licenseData, bool fullAccess)
        {
            // Any key other than the two accepted values gives Denied. After that, every public
            // getter that checks the status throws an authentication exception.
            if (authenticationKey != StringTable.StringDecoder.Decode(-1061075323 ^ -1061075355) && authenticationKey != StringTable.StringDecoder.Decode(1011825014 >> 2 ^ 252956325))
            {
                this.AuthenticationStatus = Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied;
            }
            else
            {
                this.AuthenticationStatus = fullAccess ? Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Granted : Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.GrantedDevelopmentAccess;
            }
            this.LicenseStatus = Dortatro.Diagnostics.Products.CLI.LicenseStatus.Unknown;
            // The license bytes are cloned, so later changes to the caller's array do not affect
            // the validator.
            this.validator = new LicenseValidator((byte[])licenseData.Clone());
            PropertyStatus = new Dictionary<string, LicenseError>();
        }

        /// <summary>
        /// Returns the status instead of throwing for parse or validation problems. Exceptions are
        /// swallowed and the status stays as set. Only a Denied authentication throws. Missing is
        /// returned before verification runs.
        /// </summary>
        public LicenseStatus LoadFromIniText(string text)
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new Dortatro.Diagnostics.Products.CLI.LicenseExeception(StringTable.StringDecoder.Decode(-770625965 ^ -770625725), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            this.LicenseStatus = Dortatro.Diagnostics.Products.CLI.LicenseStatus.Unknown;

            try
            {
                this.iniParser = new IniParser();
                // These handlers fill this.sections while Parse runs. They are detached in finally
                // so that a reused parser cannot call back into this instance.
                this.iniParser.OnLicenseFileMissing += this.OnLicenseFileMissing;
                this.iniParser.OnNewIniEntryArrived += this.OnIniEntryArrived;
                this.iniParser.OnNewIniSectionArrived += this.OnIniSectionArrived;

                this.iniParser.Parse(text);
                // Read after Parse, once the parser has seen the text.
                this.IsUTF8Encoded = this.iniParser.IsUTF8Encoded;
                if (this.LicenseStatus == Dortatro.Diagnostics.Products.CLI.LicenseStatus.Missing)
                {
                    return this.LicenseStatus;
                }

                this.VerifyLicense();
            }
            catch
            {
            }
            finally
            {
                this.iniParser.OnNewIniEntryArrived -= this.OnIniEntryArrived;
                this.iniParser.OnNewIniSectionArrived -= this.OnIniSectionArrived;
                this.iniParser.OnLicenseFileMissing -= this.OnLicenseFileMissing;
            }
            return this.LicenseStatus;
        }


        /// <summary>
        /// Same flow as LoadFromIniText, but reading from a stream.
        /// </summary>
        public LicenseStatus LoadFromStream(MemoryStream stream)
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new LicenseExeception(StringTable.StringDecoder.Decode(-246170625 ^ -246170897), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            this.LicenseStatus = Dortatro.Diagnostics.Products.CLI.LicenseStatus.Unknown;

            try
            {
                this.iniParser = new IniParser();
                this.iniParser.OnLicenseFileMissing += this.OnLicenseFileMissing;
                this.iniParser.OnNewIniEntryArrived += this.OnIniEntryArrived;
                this.iniParser.OnNewIniSectionArrived += this.OnIniSectionArrived;

                this.IsUTF8Encoded = this.iniParser.IsUTF8Encoded;
                this.iniParser.Parse(stream);
                if (this.LicenseStatus == Dortatro.Diagnostics.Products.CLI.LicenseStatus.Missing)
                {
                    return this.LicenseStatus;
                }

                this.VerifyLicense(); // Verifies the code is valid
            }
            catch
            {
            }
            finally
            {
                this.iniParser.OnNewIniEntryArrived -= this.OnIniEntryArrived;
                this.iniParser.OnNewIniSectionArrived -= this.OnIniSectionArrived;
                this.iniParser.OnLicenseFileMissing -= this.OnLicenseFileMissing;
            }
            return this.LicenseStatus;
        }


        public Dictionary<string, ICommonLicense> GetValidLicenses()
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new LicenseExeception(StringTable.StringDecoder.Decode(-1663489998 ^ -1663489758), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }
            // Only Valid and Untied licenses expose data. Every other status returns null, so
            // callers must null-check.
            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return null;
            }

            Dictionary<string, ICommonLicense> dic = new Dictionary<string, ICommonLicense>();
            foreach (KeyValuePair<string, IniDocument> kvp in this.sections)
            {
                if (kvp.Value is LicenseEntry)
                {
                    LicenseEntry product = (LicenseEntry)kvp.Value;
                    if (!string.IsNullOrEmpty(product.GetDisplayName()))
                    {
                        // Dictionary.Add throws if two entries share a display name. Entries
                        // without a name are skipped.
                        dic.Add(product.GetDisplayName(), product);
                    }
                }
            }
            return dic;
        }


        public Dictionary<string, ICommonLicense> GetBundleLicenses()
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new LicenseExeception(StringTable.StringDecoder.Decode(-1330159438 ^ -1330159198), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return null;
            }

            // Returns null, not an empty dictionary, when there is no option section.
            if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(-770625965 ^ -770625691)))
            {
                return null;
            }

            ApplicationOptionSet lmld = (ApplicationOptionSet)sections[StringTable.StringDecoder.Decode(-1902567562 >> 1 ^ -951284083)];
            Dictionary<string, ICommonLicense> dic = new Dictionary<string, ICommonLicense>();
            foreach (KeyValuePair<string, LicenseEntry> kvp in lmld.BuildOptionLicenses())
            {
                LicenseEntry product = kvp.Value;
                if (!string.IsNullOrEmpty(product.GetDisplayName()))
                {
                    dic.Add(product.GetDisplayName(), product);
                }
            }
            return dic;
        }


        public Dictionary<string, IModule> GetModules()
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new LicenseExeception(StringTable.StringDecoder.Decode(635306643 - 107566917 ^ 527739486), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return null;
            }

            Dictionary<string, IModule> dic = new Dictionary<string, IModule>();
            foreach (KeyValuePair<string, IniDocument> kvp in this.sections)
            {
                if (kvp.Value is IModule)
                {
                    IModule module = (IModule)kvp.Value;
                    // Throws if two module sections report the same Name.
                    dic.Add(module.Name, module);
                }
            }
            return dic;
        }


        public IProductInfo GetProductInfo()
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new LicenseExeception(StringTable.StringDecoder.Decode(~308966840 ^ -308966569), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return null;
            }

            try
            {
                // The cast and lookup are wrapped so that a missing or differently typed section
                // yields null. The property getters that dereference this result will then throw a
                // NullReferenceException.
                return (IProductInfo)this.sections[StringTable.StringDecoder.Decode(831108327 ^ -336620276 ^ -630841181)];
            }
            catch
            {
            }
            return null;
        }

        public string GetRawData()
        {
            return this.validator.LastErrorMessage();
        }

        public Dictionary<string, string> GetSectionValues()
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new LicenseExeception(StringTable.StringDecoder.Decode(-1814240148 ^ -1814239876), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return null;
            }

            if (this.sections.ContainsKey(StringTable.StringDecoder.Decode(986393680 ^ -462616943 ^ -559535493)))
            {
                // Relies on the section's IniDocument being convertible to
                // Dictionary<string,string>.
                return this.sections[StringTable.StringDecoder.Decode(-770625965 ^ -770625815)];
            }
            return null;
        }

        /// <summary>
        /// The out values are read before the status check, so they are filled even when false is
        /// returned. This throws if there is no activation section. The result is true only while
        /// the remaining days are zero or more.
        /// </summary>
        public bool TryGetExpiry(out DateTime date, out int days)
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new Dortatro.Diagnostics.Products.CLI.LicenseExeception(StringTable.StringDecoder.Decode(-1814240148 ^ -1814239876), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }
            ActivationLicense activation = (ActivationLicense)sections[StringTable.StringDecoder.Decode(-1858883655 >> 3 ^ -232360769)];
            date = activation.GetAldaRelDate();
            days = activation.GetRemainingDays();
            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return false;
            }

            return days >= 0;
        }

        public bool IsSignatureValid()
        {
            return this.isTestMode;
        }

        public static Version ParseVersion(string value)
        {
            return ActivationLicense.ParseFullVersion(value);
        }

        public static Version ParseReleaseVersion(string value)
        {
            return ActivationLicense.ParseVersion(value);
        }

        public static bool IsVersionText(string value)
        {
            return ActivationLicense.IsShortFormat(value);
        }

        public static bool IsValidFormat(string value)
        {
            return ActivationLicense.IsWellFormed(value);
        }

        public static string NormalizeText(string value)
        {
            return ActivationLicense.ExtractPlatform(value);
        }

        public static int GetEntryCount(string value)
        {
            return ActivationLicense.ExtractSize(value);
        }

        public static string ToCanonicalForm(string value)
        {
            return ActivationLicense.ExtractDid(value);
        }

        public static int GetTokenCount(string value)
        {
            return ActivationLicense.ExtractSize(value);
        }

        public static string EncodeText(string value)
        {
            return ActivationLicense.FormatDid(value);
        }


        public Dictionary<string, ICommonLicense> GetCommonLicenses()
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new LicenseExeception(StringTable.StringDecoder.Decode(-667311307 ^ -667311579), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return null;
            }

            Dictionary<string, ICommonLicense> dic = new Dictionary<string, ICommonLicense>();
            foreach (KeyValuePair<string, IniDocument> kvp in this.sections)
            {
                if (kvp.Value is LicenseEntry)
                {
                    LicenseEntry product = (LicenseEntry)kvp.Value;
                    if (!string.IsNullOrEmpty(product.GetLicenseKey()))
                    {
                        // Keyed by license key rather than display name. Entries without a key are
                        // skipped, and a duplicate key throws.
                        dic.Add(product.GetLicenseKey(), product);
                    }
                }
            }
            return dic;
        }

        private IniDocument TryGetSection()
        {
            try
            {
                if (this.sections.ContainsKey(StringTable.StringDecoder.Decode(1583100923 ^ 1583100595)))
                {
                    return this.sections[StringTable.StringDecoder.Decode(-770625965 ^ -770625765)];
                }
            }
            catch
            {
            }

            return null;
        }

        internal LicenseValidator GetEncryptedBuffer()
        {
            return this.validator;
        }

        /// <summary>
        /// We've got a SectionEntry pair.  Parse it out if possible.
        /// </summary>
        internal void OnIniEntryArrived(object sender, IniEntryArgs e)
        {
            char[] delimiterChars = { '=' };
            string[] parts = e.EntryString.Trim().Split(delimiterChars, 2);
            try
            {
                this.currentSection.Add(parts[0].Trim(), parts[1].Trim());
            }
            catch (Exception)
            {
                // If there was an issue with an entry, we want to ignore it and hope for the best.
            }
        }

        /// <summary>
        /// We've got a new section.   Set the license.
        /// </summary>
        internal void OnIniSectionArrived(object sender, IniEntryArgs e)
        {
            if (e.EntryString != null)
            {
                if (ApplicationOptionSet.IsReservedKey(e.EntryString))
                {
                    this.currentSection = new ApplicationOptionSet(this, this.loadFromFile);
                }
                else if (ActivationLicense.IsNoExpiry(e.EntryString))
                {
                    this.currentSection = new ActivationLicense(this, this.loadFromFile);
                }
                else if (ModuleLicense.HasModuleMarker(e.EntryString))
                {
                    this.currentSection = new ModuleLicense(this, e.EntryString, this.loadFromFile);
                }
                else if (VersionMap.IsSectionMarker(e.EntryString))
                {
                    this.currentSection = new VersionMap(this, e.EntryString, this.loadFromFile);
                }
                else
                {
                    this.currentSection = new IniDocument(e.EntryString, this.loadFromFile);
                }
                try
                {
                    this.sections.Add(e.EntryString, this.currentSection);
                }
                catch (Exception)
                {
                    // If there was an issue with a section header, we want to ignore it and hope for the best.
                }
            }
        }

        /// <summary>
        /// The license file does not exist.
        /// </summary>
        internal void OnLicenseFileMissing(object sender, EventArgs e)
        {
            this.LicenseStatus = Dortatro.Diagnostics.Products.CLI.LicenseStatus.Missing;
        }

        /// <summary>
        /// Two steps. First, each product-map entry, whose key is the display name and whose value
        /// is a section key, names any LicenseEntry section already present. Second, if the option
        /// section exists and is not empty, its option licenses get their license keys from the map
        /// and are added as new sections.
        /// </summary>
        private void MigrateLegacyProducts()
        {
            if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(~-655514210 ^ 655514373)))
            {
                // This is okay.   We just don't have to transfer the keys.
                return;
            }

            IniDocument productMap = this.sections[StringTable.StringDecoder.Decode(-2123670330 ^ -2123670110)];

            // We want to see if a matching license entry exists and get the product locally.
            foreach (KeyValuePair<string, string> products in productMap)
            {
                if (this.sections.ContainsKey(products.Value))
                {
                    // We've found the product.   Go ahead and set it since it doesn't need to wait for migration.
                    ((LicenseEntry)this.sections[products.Value]).SetDisplayName(products.Key);
                }
            }

            // There may be nothing else to do.   We only want to transfer common licenses if we have to.
            if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(1716607051 ^ 1716607357)) || this.sections[StringTable.StringDecoder.Decode(1125129270 ^ 1125129472)].Count == 0)
            {
                // Fine.   The migration is done, or it wasn't needed.
                return;
            }

            // We only want to move product IDs.
            Dictionary<string, LicenseEntry> oldProducts = ((ApplicationOptionSet)this.sections[StringTable.StringDecoder.Decode(-982245740 >> 2 ^ -245561709)]).BuildOptionLicenses();

            foreach (KeyValuePair<string, string> kvp in productMap)
            {
                if (oldProducts.ContainsKey(kvp.Key))
                {
                    oldProducts[kvp.Key].SetLicenseKey(kvp.Value);
                }
            }

            foreach (KeyValuePair<string, LicenseEntry> kvp in oldProducts)
            {
                // Dictionary.Add throws if a migrated key already exists as a section. That
                // exception also surfaces as Corrupted.
                this.sections.Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Returns null when there is no product map or the DID is not mapped. Callers must handle
        /// null.
        /// </summary>
        private string GetMappedDid(string did)
        {
            if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(~427991762 ^ -427991991)))
            {
                return null;
            }

            IniDocument productMap = this.sections[StringTable.StringDecoder.Decode(100476369 ^ 100476085)];
            if (!productMap.ContainsKey(did))
            {
                return null;
            }

            return productMap[did];
        }

        /// <summary>
        /// This is a reverse lookup by value, so it returns the first matching key in enumeration
        /// order. If several old DIDs map to the same value, which one comes back is not fixed.
        /// </summary>
        private string GetOriginalDid(string did)
        {
            if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(-854840021 >> 2 ^ -213710290)))
            {
                return null;
            }

            foreach (KeyValuePair<string, string> productDid in this.sections[StringTable.StringDecoder.Decode(639220638 + 19754967 ^ 658975249)])
            {
                if (productDid.Value == did)
                {
                    return productDid.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// A version from the version map is applied only when the product map also knows the old
        /// DID. The entry is looked up first under the new DID, which is the mapped value, and then
        /// under the old DID.
        /// </summary>
        private void MigrateVersions()
        {
            // We want to see if a version map exists that will match and get the product locally.
            if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(974769172 + 118518639 ^ 1093287429)) || !this.sections.ContainsKey(StringTable.StringDecoder.Decode(10195831 ^ 10195475)))
            {
                return;
            }

            VersionMap v  = (VersionMap)this.sections[StringTable.StringDecoder.Decode(-1671584156 ^ -1671583774)];
            IniDocument productMap = this.sections[StringTable.StringDecoder.Decode(1011825014 >> 2 ^ 252956473)];
            foreach (KeyValuePair<string, string> products in v)
            {
                if (productMap.ContainsKey(products.Key))
                {
                    LicenseEntry CommonLicenseV2;
                    if (this.sections.ContainsKey(productMap[products.Key]))
                    {
                        // We've found the v2 based on the new DID
                        CommonLicenseV2 = (LicenseEntry)this.sections[productMap[products.Key]];
                    }
                    else if (this.sections.ContainsKey(products.Key))
                    {
                        // We've found the v2 based on the old DID.
                        CommonLicenseV2 = (LicenseEntry)this.sections[products.Key];
                    }
                    else
                    {
                        // This one isn't in the CommonLicenseV2, go to the next one.
                        continue;
                    }
                    // We've found the product.   Go ahead and set it since it doesn't need to wait for migration.
                    CommonLicenseV2.SetVersion(v.GetVersion(products.Key));
                }
            }
        }

        /// <summary>
        /// confirm that the data in the module license reflects intended hash values. Also responsible for migration of data 
        /// </summary>
        private void VerifyLicense()
        {
            // The order matters here. Test mode is checked first, on the sections exactly as
            // parsed. Legacy migration then adds entries and sets names and versions. Only after
            // that is the activation section validated and the product section wrapped. Any
            // exception from these steps leaves the status Corrupted.
            try
            {
                if (this.sections.ContainsKey(StringTable.StringDecoder.Decode(-824826129 ^ -824826045)))
                {
                    this.isTestMode = IsTestModeCode(); // Runs healthcheck instead, setting the bool if the code is a valid TestMode code
                }

                // May add migrated LicenseEntry sections to the dictionary. After this point, the
                // hash computed by ComputeSectionsHash would differ.
                this.MigrateLegacyProducts(); // If we've got old codes, we need to move the data over to the new format.
                this.MigrateVersions(); // If we've got old codes, migrate some of the data over

                // We should always have an activation section, or we're corrupted
                if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(-1373714181 ^ -1373713997)))
                {
                    this.LicenseStatus = Dortatro.Diagnostics.Products.CLI.LicenseStatus.Corrupted;
                    return;
                }

                ActivationLicense nag = (ActivationLicense)this.sections[StringTable.StringDecoder.Decode(1011825014 >> 2 ^ 252956437)];
                // Any result other than Valid from the activation section is reported as
                // Corrupted. Its finer status is not passed on.
                if (nag.ValidateLicense() != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid)
                {
                    // On any error, we treat as if the license file is corrupted.
                    this.LicenseStatus = Dortatro.Diagnostics.Products.CLI.LicenseStatus.Corrupted;
                    return;
                }

                // If we have a product section, replace the standard section with a ProtectedStringMap
                if (this.sections.ContainsKey(StringTable.StringDecoder.Decode(-669948590 ^ -669948440)))
                {
                    // The plain product section is swapped for a ProtectedStringMap built from it.
                    // GetProductInfo later casts this section to IProductInfo, so the swap must
                    // happen before LicenseStatus becomes Valid or Untied.
                    ProtectedStringMap newPMLD = new ProtectedStringMap(this.sections[StringTable.StringDecoder.Decode(~-1181392913 ^ 1181393066)], this);
                    if (newPMLD != null)
                    {
                        this.sections.Remove(StringTable.StringDecoder.Decode(~-1181392913 ^ 1181393066));
                        this.sections.Add(StringTable.StringDecoder.Decode(~308966840 ^ -308966659), newPMLD);
                    }
                }
                else
                {
                    // When there is no product section, an empty ProtectedStringMap is added
                    // instead. This keeps later lookups of that key from failing.
                    ProtectedStringMap newPMLD = new ProtectedStringMap(this, this.loadFromFile);
                    this.sections.Add(StringTable.StringDecoder.Decode(1359893601 << 3 ^ -2005752910), newPMLD);
                }

                // Valid requires the activation signature to check out. A license that passes
                // validation without it is Untied, which the public getters still accept.
                this.LicenseStatus = nag.IsSignatureValid() ? Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid : Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied;

            }
            catch
            {
                this.LicenseStatus = Dortatro.Diagnostics.Products.CLI.LicenseStatus.Corrupted;
            }
            return;
        }

        /// <summary>
        /// Treats the test section as a genuine test-mode code only when every check passes. It
        /// must hold exactly two entries, both named keys must be present, the first key's value
        /// must contain the hash of all other sections, and the second key's value must contain the
        /// hash of the first value. Any other shape returns false rather than throwing.
        /// </summary>
        private bool IsTestModeCode()
        {
            IniDocument testable = this.sections[StringTable.StringDecoder.Decode(218648239 ^ 218648323)];
            if (testable.Count != 2)
            {
                return false;
            }

            if (!testable.ContainsKey(StringTable.StringDecoder.Decode(1667886496 - 338170506 ^ 1329715926)) || !testable.ContainsKey(StringTable.StringDecoder.Decode(1802689781 ^ 1802689851)))
            {
                return false;
            }

            // This hash is built from the current sections, so it has to be computed before the
            // migration steps add or replace sections. Otherwise it would not match the hash
            // written by ResetTestSection.
            string testHash = ComputeSectionsHash();

            // Test the bundle DIDs near the end of the list.
            if (!testable[StringTable.StringDecoder.Decode(-864693399 ^ -864693591)].Contains(testHash))
            {
                return false;
            }

            // Now test the hash of the hashes.
            string l2 = testable[StringTable.StringDecoder.Decode(-2078190104 ^ -2078190554)];

            string hash = LicenseCodec.LicenseCrypto.ComputeHashHex(testable[StringTable.StringDecoder.Decode(1011825014 >> 2 ^ 252956573)]);

            if (!l2.Contains(hash))
            {
                return false;
            }

            // Now check the sales status, se we know for sure that this is a test code.
            string testSalesStatus = l2.Substring(8);
            string saleHash = LicenseCodec.LicenseCrypto.ComputeHashHex(testSalesStatus);
            if (!l2.Contains(saleHash))
            {
                return false;
            }

            // All tests passed
            return true;
        }

        /// <summary>
        /// Joins the hash source of every section except the excluded one, in dictionary
        /// enumeration order, then hashes the joined text. Both the writer (CreateKeyCode) and the
        /// reader (IsTestModeCode) call this method, so they hash the same set of sections.
        /// </summary>
        private string ComputeSectionsHash()
        {
            // We only want bundle DIDs.
            string bundleDIDs = string.Empty;
            foreach (var lpi in this.sections)
            {
                if (lpi.Key != StringTable.StringDecoder.Decode(1442644538 << 6 ^ 2134937388))
                {
                    bundleDIDs += lpi.Value.GetHashSource();
                }
            }

            return LicenseCodec.LicenseCrypto.ComputeHashHex(bundleDIDs);
        }

        /// <summary>
        /// Builds the key code as the sections hash followed by an upper-case GUID with its first
        /// eight characters removed. For the 36-character GUID form, that appends 28 characters
        /// after the hash, so IsTestModeCode can find the hash as a substring.
        /// </summary>
        private string CreateKeyCode()
        {
            string switchHash = ComputeSectionsHash();

            String code = System.Guid.NewGuid().ToString().ToUpper();

            return switchHash + code.Substring(8);
        }

        /// <summary>
        /// Keeps the GUID's middle part (characters 8 through length minus 9, which is 20 of 36
        /// characters), appends the hash of the given status, and then puts the hash of that
        /// combined text in front of it.
        /// </summary>
        private string CreateFailSafeCode(string salesStatus)
        {
            string hash = LicenseCodec.LicenseCrypto.ComputeHashHex(salesStatus);
            String code = System.Guid.NewGuid().ToString().ToUpper();
            int codeLength = code.Length;
            String failSafeIden = code.Substring(8, codeLength - 16) + hash; // The first UUID can be anything.

            return LicenseCodec.LicenseCrypto.ComputeHashHex(failSafeIden) + failSafeIden;
        }

        /// <summary>
        /// Rewrites the test section from scratch. Clear must come first, because IsTestModeCode
        /// rejects a section whose Count is not exactly 2.
        /// </summary>
        private void ResetTestSection()
        {
            if (!this.sections.ContainsKey(StringTable.StringDecoder.Decode(-1693984603 ^ -144640854 ^ 1818701219)))
            {
                return;
            }

            IniDocument cllmld = this.sections[StringTable.StringDecoder.Decode(-706632001 ^ -706631917)];

            cllmld.Clear();
            // The key code is generated first because the second entry is derived from it.
            // Reversing these steps would break the hash-of-hash check.
            string keycode = CreateKeyCode();
            cllmld.Add(StringTable.StringDecoder.Decode(-116966382 ^ -116965934), keycode);
            cllmld.Add(StringTable.StringDecoder.Decode(-864693399 ^ -864693593), CreateFailSafeCode(keycode));
        }

        public void Dispose()
        {
            // Each section is cleared before the dictionary itself, so section objects still held
            // elsewhere are emptied too.
            foreach(var kvp in this.sections)
            {
                kvp.Value.Clear();
            }

            this.sections.Clear();
        }

        #region ILicenseInfo Members

        /// <summary>
        /// Gets the product name.
        /// </summary>
        /// <value>The product name.</value>
        public string ProductName
        {
            get
            {
                return this.GetProductInfo().Platform;
            }
        }

        /// <summary>
        /// Gets the release version extracted from the Bundle.
        /// The release version is usually of the form X.Y.Z, where X is the Major number, Y is the Minor number, and Z is the Build number.
        /// The release version identifies the scope of changes between releases (i.e. the minor number is incremented when adding features, the patch number is incremented when fixing defects, etc.)
        /// </summary>
        /// <value>The release version extracted from the Bundle</value>
        public string Bundle
        {
            get
            {
                return LicenseHelpers.GetBundleSubString(this.GetProductInfo().Description);
            }
        }

        /// <summary>
        /// Gets the size of the product.
        /// </summary>
        /// <value>The size of the product.</value>
        public int Size
        {
            get
            {
                return this.GetProductInfo().Size;
            }
        }

        /// <summary>
        /// Gets the build DID (tool / CAL part number) extracted from the bundle DID found in the .lic file.
        /// </summary>
        /// <value>The build DID extracted from the bundle DID</value>
        public string Build_DID
        {
            get
            {
                return this.GetProductInfo().ExtractedDID;
            }
        }

        /// <summary>
        /// Gets the bundle DID.
        /// </summary>
        /// <value>The bundle DID</value>
        public string Bundle_DID
        {
            get
            {
                try
                {
                    // Any failure while building the text, for example when product info is null,
                    // records ERROR_ACCESS_VALIDATION for this field and returns an empty string.
                    return String.Format(StringTable.StringDecoder.Decode(-667311307 ^ -667311383),
                        this.ReleaseVersion.Major,
                        this.ReleaseVersion.Minor,
                        this.BuildVersion.Build,
                        this.Market,
                        this.Size,
                        this.ProductName.ToUpper());
                }
                catch
                {
                    LicenseHelpers.SetError(this.PropertyStatus, Dortatro.Diagnostics.Products.CLI.PropertyField.Bundle_DID, Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_ACCESS_VALIDATION);
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the market region identifier.
        /// </summary>
        /// <value>The market region identifier</value>
        public string Market
        {
            get
            {
                return this.GetProductInfo().Market;
            }
        }

        /// <summary>
        /// Gets a value indicating the sale status.
        /// </summary>
        /// <value>A value indicating the sale status</value>
        public SaleStatus SaleStatus { get { return saleStatus; } private set { this.saleStatus = value; } }

        /// <summary>
        /// Gets the authentication status.
        /// </summary>
        /// <value>The authentication status</value>
        public AuthenticationStatus AuthenticationStatus { get { return authenticationStatus; } private set { this.authenticationStatus = value; } }

        internal void UpdateSaleStatus(NagIdentifier nagIdentifier)
        {
            // The sale status depends on the activation type. Trial codes are checked in this
            // order: the fixed trade-in expiry date, evaluation mode, then a NoCode nag. Evergreen
            // codes are checked for evaluation mode, then renew mode. Any other type is ToBeSold.
            ActivationTypes initialCodeStatus = this.GetProductInfo().CodeStatus;
            switch (initialCodeStatus)
            {
                case Dortatro.Diagnostics.Products.CLI.ActivationTypes.SetForTrial:
                    {
                        // The comparison with the fixed trade-in date is exact, including the time
                        // of day.
                        if (this.GetProductInfo().ExpirationDate == tradeInDate)
                        {
                            this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.TradedIn;
                            return;
                        }
                        else if (this.GetProductInfo().EvaluationMode)
                        {
                            this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.Loaner;
                            return;
                        }
                        else if (nagIdentifier == Dortatro.Diagnostics.Products.CLI.NagIdentifier.NoCode)
                        {
                            this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.PostCustomerSale;
                            return;
                        }
                        else
                        {
                            this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.ToBeSold;
                        }
                        return;
                    }

                case Dortatro.Diagnostics.Products.CLI.ActivationTypes.Evergreen:
                    {
                        if (this.GetProductInfo().EvaluationMode)
                        {
                            this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.Demo;
                        }
                        else if (this.NationalAccountRenewMode)
                        {
                            this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.NationalAccount;
                        }
                        else
                        {
                            this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.PostCustomerSale;
                        }
                        return;
                    }
                default:
                    {
                        this.SaleStatus = Dortatro.Diagnostics.Products.CLI.SaleStatus.ToBeSold;
                        break;
                    }
            }
        }


        /// <summary>
        /// Gets the time out.
        /// </summary>
        /// <value>The time out.</value>
        public DateTime? Timeout
        {
            get
            {
                // A timeout exists only for trial codes. It is converted to UTC.
                if (this.GetProductInfo().CodeStatus != Dortatro.Diagnostics.Products.CLI.ActivationTypes.SetForTrial)
                {
                    return null;
                }
                else
                {
                    return this.GetProductInfo().ExpirationDate.ToUniversalTime();
                }
            }
        }

        /// <summary>
        /// Gets or sets the bundle sale date.
        /// </summary>
        /// <value>The bundle sale date.</value>
        public DateTime? BundleSaleDate
        {
            get
            {
                return this.bundleSaleDate;
            }

            set
            {
                this.bundleSaleDate = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is bundle sale free.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is bundle sale free; otherwise, <c>false</c>.
        /// </value>
        public bool IsBundleSaleFree
        {
            get
            {
                return this.isBundleSaleFree;
            }

            set
            {
                this.isBundleSaleFree = value;
            }
        }

        /// <summary>
        /// Gets the FTA date.
        /// </summary>
        /// <value>
        /// The FTA date.
        /// </value>
        public DateTime? FTADate
        {
            get
            {
                if (this.GetProductInfo().HasFTADate)
                {
                    return this.GetProductInfo().FTADate.ToUniversalTime();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the software version extracted from the Bundle.
        /// The release version identifies the scope of changes between releases (i.e. the minor number is incremented when adding features, the patch number is incremented when fixing defects, etc.).
        /// This is a <see cref="System.Version"/> object representing the version specified in the Bundle.
        /// </summary>
        /// <value>The software version extracted from the Bundle</value>
        public Version ReleaseVersion
        {
            get
            {
                try
                {
                    // Combines the major and minor numbers from the bundle description with the
                    // build number of the product version. If the description does not parse as a
                    // Version, it falls back to the product version.
                    System.Version bundleRelVer = new Version(LicenseHelpers.GetBundleSubString(this.GetProductInfo().Description));
                    return new Version(bundleRelVer.Major, bundleRelVer.Minor, this.BuildVersion.Build, 0);
                }
                catch
                {
                }

                return this.GetProductInfo().Version;
            }
        }

        /// <summary>
        /// Gets the DID Revision (a.k.a Build Version) extracted from the Bundle DID found in the .lic file.
        /// The build version is usually of the form X.Y where X is the build number and Y is the revision number.
        /// This is a <see cref="System.Version"/> object representing the version number extracted from the bundle DID found in the .lic file.
        /// </summary>
        /// <value>The build version extracted from the bundle DID found in the .lic file</value>
        public Version BuildVersion
        {
            get
            {
                return this.GetProductInfo().Version;
            }
        }

        /// <summary>
        /// Gets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Language
        {
            get
            {
                // This throws if the section is absent. The value is returned in upper case.
                if (this.sections[StringTable.StringDecoder.Decode(1928676944 ^ 1928677144)].Keys.Contains(StringTable.StringDecoder.Decode(2136331660 ^ 2136332162)))
                {
                    return this.sections[StringTable.StringDecoder.Decode(-1067446928 ^ -1067447240)][StringTable.StringDecoder.Decode(1024379558 - 1441939320 ^ -417560288)].ToUpper();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the license in use is EURO enabled.
        /// </summary>
        /// <value><c>true</c> is the license is EURO enabled; otherwise, <c>false</c>.</value>
        public bool IsEUROEnabled
        {
            get
            {
                try
                {
                    // When no key matches, FirstOrDefault returns a default pair whose Value is
                    // null. The catch then turns that case, and a null dictionary, into false.
                    var v = this.GetCommonLicenses().FirstOrDefault(kvp => kvp.Key.Contains(StringTable.StringDecoder.Decode(-75945375 ^ -75942267)));
                    return v.Value.CodeStatus == Dortatro.Diagnostics.Products.CLI.ActivationTypes.Evergreen;
                }
                catch
                {
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the license status
        /// </summary>
        /// <value>The license status</value>
        public LicenseStatus LicenseStatus
        {
            get
            {
                return this.licenseStatus;
            }

            internal set
            {
                this.licenseStatus = value;
            }
        }

        /// <summary>
        /// Get the national account customer id.
        /// </summary>
        /// <value>Gets the national account customer id.</value>
        public string NationalAccountCustomerId
        {
            get { return null; }
        }

        /// <summary>
        /// Gets a list containing the current warning setting values and days since product release.
        /// </summary>
        /// <value>The list of <see cref="PlatformWarningMessageSetting"/> objects.</value>
        public List<PlatformWarningMessageSetting> GetWarningMessageSettings()
        {
            return null;
        }

        public bool DisplayNotPaidInFullMessage { get { return this.displayNotPaidInFullMessage; } set { this.displayNotPaidInFullMessage = value; } }

        public bool DisplaySubsExpiredMessageStatus { get { return this.displaySubsExpiredMessageStatus; } set { this.displaySubsExpiredMessageStatus = value; } }

        /// <summary>
        /// Gets a value indicating whether a National Account Renew Mode code is in use.
        /// </summary>
        /// <value><c>true</c> if in national account renew mode; otherwise, <c>false</c></value>
        public bool NationalAccountRenewMode
        {
            get
            {
                return this.GetProductInfo().IsAldaRel;
            }
        }

        /// <summary>
        /// Gets the current license type.
        /// </summary>
        /// <value>The current license tyoe.</value>
        public LicenseType LicenseType
        {
            get
            {
                return this.licenseType;
            }

            internal set
            {
                this.licenseType = value;
            }
        }

        /// <summary>
        /// Checks whether the license as specified by the DID is activated.
        /// Works only for Onetime PCs or global codes.
        /// Fail on customer codes.
        /// </summary>
        /// <param name="dids">The DIDs to look for.</param>
        internal bool IsAnyActivated(List<string> dids)
        {
            if (this.AuthenticationStatus == Dortatro.Diagnostics.Products.CLI.AuthenticationStatus.Denied)
            {
                throw new Dortatro.Diagnostics.Products.CLI.LicenseExeception(StringTable.StringDecoder.Decode(842723530 ^ 842723802), Dortatro.Diagnostics.Products.CLI.LicenseError.ERROR_AUTHENTICATION);
            }

            if (this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Valid && this.LicenseStatus != Dortatro.Diagnostics.Products.CLI.LicenseStatus.Untied)
            {
                return false;
            }

            // This will check only one DID
            // Check if the license was activated before
            foreach (var productDid in this.GetCommonLicenses())
            {
                if (dids.Contains(productDid.Key))
                {
                    return productDid.Value.IsActivated;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the bundle upgrade from version
        /// </summary>
        /// <value>The bundle upgrade from version</value>
        public string BundleUpgradeFromVersion
        {
            get
            {
                return this.bundleUpgradeFromVersion;
            }

            internal set
            {
                this.bundleUpgradeFromVersion = value;
            }
        }

        /// <summary>
        /// Gets the prestale customer message timeout.
        /// </summary>
        /// <value>The prestale customer message timeout.</value>
        public DateTime? PreSaleCustomerMessageTimeout
        {
            get
            {
                return this.Timeout;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the license is UTF8.
        /// </summary>
        /// <value>Returns true if the license is UTF8, false if ANSI.</value>
        public bool IsUTF8Encoded
        {
            get
            {
                return this.isUtf8Encoded;
            }

            private set
            {
                this.isUtf8Encoded = value;
            }
        }

        /// <summary>
        /// Gets the property status.
        /// </summary>
        /// <value>The property status.</value>
        public Dictionary<string, LicenseError> PropertyStatus
        {
            get
            {
                return this.propertyStatus;
            }

            internal set
            {
                this.propertyStatus = value;
            }
        }
        #endregion
    }
}
