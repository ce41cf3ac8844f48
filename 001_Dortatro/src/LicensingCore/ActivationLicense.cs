using Dortatro.Diagnostics.Products.CLI;
using IniFiles;
using LicenseModels;
using LicenseValidation;
using System;
using System.IO;
using System.Text.RegularExpressions;
using StringDecoder = StringTable.StringDecoder;

namespace LicensingCore
{
    // Defines the ActivationLicense class, which inherits from LicenseEntry and implements IProductInfo and ICommonLicense.
    internal class ActivationLicense : LicenseEntry, IProductInfo, ICommonLicense
    {
        // Backing field for IsSignatureValid
        private bool __IsAldaRelConfig = false;

        // Fields to store various license and device-related information  
        private bool? __IsActivated = null; // Nullable bool to track activation status  
        private bool? __ReadProperties = null; // Nullable bool to track whether properties have been read  
        private int DeviceSize = 0; // Stores the size of the device  
        private System.Version __Version; // Stores the version of the device or license  
        private string sPlatform = null, sMarket = null, sExtractedDID = null; // Strings to store platform, market and the formatted device identifier  
        private DateTime? _FTADate = null; // Nullable DateTime to store First Time Activation (FTA) date  
        private bool? evaluationmode = null; // Nullable bool to store evaluation mode status  
        private string CreatorString = null; // Stores the creator of the license  
        private DateTime? AldaRelExpiration = null; // Nullable DateTime to store expiration date for AldaRel configuration  
        private int AldaRelDuration = 0; // Stores the index for AldaRel configuration  

        // Static method to extract a four-part version from a string  
        public static System.Version ParseFullVersion(string TestStr)
        {
            var RE = new Regex(StringDecoder.Decode(736)); // Regex for version pattern  
            if (!RE.IsMatch(TestStr))
                return null; // Return null if the string doesn't match the pattern  
            var m = RE.Match(TestStr); // Perform the match  
            // A digit run too long for int makes int.Parse throw OverflowException. The pattern
            // match does not guard against it.
            return new System.Version(int.Parse(m.Groups[StringDecoder.Decode(1016)].Value), int.Parse(m.Groups[StringDecoder.Decode(1030)].Value), int.Parse(m.Groups[StringDecoder.Decode(1044)].Value), int.Parse(m.Groups[StringDecoder.Decode(1058)].Value)); // Create and return a Version object  
        }

        // Static method to extract a three-part version from a string using a second pattern  
        public static System.Version ParseVersion(string TestStr)
        {
            var RESmp = new Regex(StringDecoder.Decode(1072)); // Second regex for version pattern  
            if (!RESmp.IsMatch(TestStr))
                return null; // Return null if the string doesn't match the pattern  
            var ms = RESmp.Match(TestStr); // Perform the match  
            // Uses the second pattern and only three groups, so the result has no revision part.
            return new System.Version(int.Parse(ms.Groups[StringDecoder.Decode(1016)].Value), int.Parse(ms.Groups[StringDecoder.Decode(1030)].Value), int.Parse(ms.Groups[StringDecoder.Decode(1044)].Value)); // Create and return a Version object  
        }

        // Static method to check if a string matches the second license pattern  
        public static bool IsWellFormed(string G)
        {
            var RE = new Regex(StringDecoder.Decode(1072));
            return RE.IsMatch(G); // Return true if the string matches the pattern  
        }

        // Static method to check if a string matches the main license pattern  
        public static bool IsShortFormat(string G)
        {
            var RE = new Regex(StringDecoder.Decode(736));
            return RE.IsMatch(G); // Return true if the string matches the pattern  
        }

        // Static method to extract the platform from a string  
        public static string ExtractPlatform(string S)
        {
            var REGeneral = new Regex(StringDecoder.Decode(736)); // Main license pattern  
            if (REGeneral.IsMatch(S))
                return REGeneral.Match(S).Groups[StringDecoder.Decode(1278)].Value; // Return the platform if matched  
            var REMAC = new Regex(StringDecoder.Decode(1072)); // Second license pattern  
            if (REMAC.IsMatch(S))
                return REMAC.Match(S).Groups[StringDecoder.Decode(1278)].Value; // Return the platform if matched  
            return null; // Return null if no match is found  
        }

        // Static method to extract the size from a string  
        public static int ExtractSize(string S)
        {
            var RE = new Regex(StringDecoder.Decode(736)); // Main license pattern  
            if (RE.IsMatch(S))
                return int.Parse(RE.Match(S).Groups[StringDecoder.Decode(1298)].Value); // Return size if matched  
            RE = new Regex(StringDecoder.Decode(1072)); // Second license pattern  
            if (RE.IsMatch(S))
                return int.Parse(RE.Match(S).Groups[StringDecoder.Decode(1298)].Value); // Return size if matched  
            // -1 is the no-match result. A matched size is never negative unless the pattern
            // allows a sign.
            return -1; // Return -1 if no match is found  
        }

        // Static method to extract the device ID from a string  
        public static string ExtractDid(string S)
        {
            var REGeneral = new Regex(StringDecoder.Decode(736)); // Main license pattern  
            if (REGeneral.IsMatch(S))
                return REGeneral.Match(S).Groups[StringDecoder.Decode(1310)].Value; // Return the device ID if matched  
            var REMAC = new Regex(StringDecoder.Decode(1072)); // Second license pattern  
            if (REMAC.IsMatch(S))
                return REMAC.Match(S).Groups[StringDecoder.Decode(1310)].Value; // Return the device ID if matched  
            return null; // Return null if no match is found  
        }

        // Method to build the formatted device ID from a license string  
        public static string FormatDid(string S)
        {
            // Returns null for strings that only match the second pattern.
            if (!IsShortFormat(S))
                return null; // Return null if the string doesn't look like a license  

            var lreg = new Regex(StringDecoder.Decode(736)); // Regex for license pattern  
            var lm = lreg.Match(S); // Perform the match  
            return string.Format(StringDecoder.Decode(476), new object[] { lm.Groups[StringDecoder.Decode(1016)].Value, lm.Groups[StringDecoder.Decode(1030)].Value, lm.Groups[StringDecoder.Decode(1044)].Value, lm.Groups[StringDecoder.Decode(1310)].Value, lm.Groups[StringDecoder.Decode(1298)].Value, lm.Groups[StringDecoder.Decode(1278)].Value });
        }

        internal bool IsSignatureValid()
        {
            // Only set by ValidateLicense, so this is false until that has run.
            return __IsAldaRelConfig;
        }

        private void SetSignatureValid(bool value)
        {
            __IsAldaRelConfig = value;
        }

        // Static method to check if a string equals the no-expiry marker  
        internal static bool IsNoExpiry(string S)
        {
            // Compares against the same decoded string the constructor passes as the section name.
            return S == StringDecoder.Decode(328);
        }

        // Constructor for the activation section met while parsing the licence file
        internal ActivationLicense(LicenseManagement.LicenseFile licenseFile, bool readOnly)
            : base(StringDecoder.Decode(328), readOnly)
        {
            SetLicenseManager(licenseFile);
        }

        // Days left until the AldaRel expiry date; negative once it has passed
        public int GetRemainingDays()
        {
            // Only the date parts are compared. For example, an expiry of the 10th at 23:00
            // checked on the 8th gives 2. Without an AldaRel entry the epoch date is used and the
            // result is a large negative number.
            return (GetAldaRelDate().Date - DateTime.Today).Days;
        }

        // Constructor to initialize an ActivationLicense object from another ActivationLicense object  
        protected ActivationLicense(ActivationLicense O)
            : base(O)
        {
            SetLicenseManager(O.GetLicenseManager());
            // The clone re-parses its own data. It then reads EvaluationMode and FTADate to fill
            // their caches, so serialize on the copy sees the same evaluation flag and FTA date as
            // the source.
            ValidateLicense();
            var DummyEvaluationMode = this.EvaluationMode; // Access evaluation mode  
            var DummyFTADate = this.FTADate; // Access FTA date  
        }

        // Method to clone the ActivationLicense object  
        internal override IniDocument Clone()
        {
            return new ActivationLicense(this);
        }

        // Parses the properties of this instance, returning the appropriate LicenseStatus as a result
        internal LicenseStatus ValidateLicense()
        {
            // Any exception here, whether from decoding, the regex or an int.Parse overflow, ends
            // as Corrupted. On every failure path __ReadProperties stays null, so each lazy
            // property getter calls this method again.
            try
            {
                if (ContainsKey(StringDecoder.Decode(1326)))
                {
                    // If the license data is empty, return Corrupted status
                    if (String.IsNullOrEmpty(this[StringDecoder.Decode(1326)]))
                        return LicenseStatus.Corrupted;
                    // The flag records whether the stored data is in encoded form. Only encoded
                    // data is decoded. Data already in plain form is parsed as it stands.
                    SetSignatureValid(GetLicenseManager().GetEncryptedBuffer().IsWellFormed(this[StringDecoder.Decode(1326)]));
                    if (IsSignatureValid())
                        __DecodeBasicData(); // Decode the stored license data
                    // Called for its side effect: it parses the stored AldaRel entry into
                    // AldaRelExpiration, so IsAldaRel is already correct when the substitution
                    // below is checked. When the entry is absent or empty nothing is cached and
                    // IsAldaRel stays false.
                    GetAldaRelDate();

                    // If the license is a AldaRel configuration, substitute the stored AldaRel value into the license data
                    if (IsAldaRel)
                        this[StringDecoder.Decode(1326)] = this[StringDecoder.Decode(1326)].Replace(
                        StringDecoder.Decode(1336), this[StringDecoder.Decode(1356)]);
                    // Store the license string for future reference
                    string sLicenseStr = this[StringDecoder.Decode(1326)];
                    // Create a regular expression object to parse the license string
                    var re = new Regex(StringDecoder.Decode(736));
                    // Check if the license string matches the regular expression
                    if (!re.IsMatch(sLicenseStr))
                        return LicenseStatus.Corrupted;
                    // The market, size and platform come from the same groups that ExtractDid,
                    // ExtractSize and ExtractPlatform read. The formatted identifier is built from
                    // the parsed integers, not from the raw group text as FormatDid does.
                    var m = re.Match(sLicenseStr); // Parse the license string
                    // Extract version information from the parsed license string
                    __Version = new System.Version(int.Parse(m.Groups[StringDecoder.Decode(1016)].Value),
                        int.Parse(m.Groups[StringDecoder.Decode(1030)].Value),
                        int.Parse(m.Groups[StringDecoder.Decode(1044)].Value),
                        int.Parse(m.Groups[StringDecoder.Decode(1058)].Value));
                    // Store market information
                    sMarket = m.Groups[StringDecoder.Decode(1310)].Value;
                    // Parse the size from the license string
                    DeviceSize = int.Parse(m.Groups[StringDecoder.Decode(1298)].Value);
                    // Store platform information
                    sPlatform = m.Groups[StringDecoder.Decode(1278)].Value;
                    // Format and store the device ID string
                    sExtractedDID = string.Format(StringDecoder.Decode(476), new object[] { __Version.Major, __Version.Minor, __Version.Build, sMarket, DeviceSize, sPlatform });
                    // Mark properties as read
                    __ReadProperties = true;
                    // Store the formatted device ID as the license key
                    SetLicenseKey(sExtractedDID);
                    // Return the determined status of the license
                    return LicenseStatus.Valid;
                }
            }
            catch
            {
                // Do nothing on error  
            }
            // Also reached when the licence data key is absent.
            return LicenseStatus.Corrupted; // Return Corrupted if no matches are found
        }

        private bool __IIsActivated()
        {
            {
                try
                {
                    if (__IsActivated != null)
                        return __IsActivated.Value;
                    // Set to false before any check, so early false returns and thrown exceptions
                    // leave false cached. After a throw, the next call returns false without
                    // throwing.
                    __IsActivated = false; // Default to not activated if no conditions are met
                    if (!this.ContainsKey(StringDecoder.Decode(1382))) // Check if the activation property exists  
                        throw new System.NullReferenceException(StringDecoder.Decode(1420)); // Throw exception if property is missing  
                    if (String.IsNullOrEmpty(this[StringDecoder.Decode(1382)])) // Check if the activation property is empty or null  
                        return false; // Return false if property is empty or null  
                    // The code is checked against the current time, and the result is cached. A
                    // code that expires while this object lives still reads as activated until
                    // Activate resets the cache.
                    if (!GetLicenseManager().GetEncryptedBuffer().VerifyCode(StringDecoder.Decode(1382), this[StringDecoder.Decode(1382)], System.DateTime.Now)) // Verify the  
                                                                                                                                                        // activation code against the current date  
                        return false; // Return false if the code is invalid  
                    __IsActivated = true; // Mark as activated  
                }
                catch (System.Exception ex)
                {
                    // Before rethrowing, the owning manager is marked Corrupted. Callers such as
                    // CodeStatus catch the exception but not this status change.
                    GetLicenseManager().LicenseStatus = LicenseStatus.Corrupted; // Set status to corrupted if an exception occurs  
                    throw ex; // Re-throw the exception  
                }
                // If all checks pass, return true  
                return true; // Return true if all conditions are met  
            }
        }

        private bool __ValidateView(string S)
        {
            if (!ContainsKey(S) || String.IsNullOrEmpty(this[S])) // Check if the key exists and the value is not null or empty  
                return false; // Return false if the conditions are not met  
            return GetLicenseManager().GetEncryptedBuffer().VerifyCode(S, this[S], System.DateTime.Now); // Verify the value using the key and current date  
        }

        private void __EncodeBasicData()
        {
            string S = GetLicenseManager().GetEncryptedBuffer().EncodeSerial(this[StringDecoder.Decode(1326)]);
            this[StringDecoder.Decode(1326)] = S;
        }

        // Method to decode the stored license data  
        //  
        // Throws:  
        //   System.IO.InvalidDataException: If the decoded value does not match the expected regex pattern.  

        private void __DecodeBasicData()
        {
            string T = GetLicenseManager().GetEncryptedBuffer().DecodeSerial(this[StringDecoder.Decode(1326)]);
            this[StringDecoder.Decode(1326)] = T;
            Regex re = new Regex(StringDecoder.Decode(736));
            if (!re.IsMatch(T))
                throw new System.IO.InvalidDataException(StringDecoder.Decode(1514) + T);
        }

        // Property to get the feature type of the product  
        public FeatureType FeatureType { get { return FeatureType.ProductInfo; } }

        public bool IsAldaRel
        {
            // Becomes true once an AldaRel date is parsed, or set through SetAldaRelDate.
            get { return AldaRelExpiration.HasValue; }
        }

        public System.Version Version
        {
            get
            {
                // True only after a successful ValidateLicense. Refresh sets it back to null to
                // force a new parse.
                if (!__ReadProperties.HasValue)
                    ValidateLicense();
                return __Version;
            }
        }

        public bool EvaluationMode
        {
            get
            {
                // Once computed or set, the value is kept. A missing key means false, and the
                // result is not verified again until the object is recreated.
                if (evaluationmode.HasValue)
                    return evaluationmode.Value;
                if (!ContainsKey(StringDecoder.Decode(1618)))
                {
                    evaluationmode = false;
                    return evaluationmode.Value;
                }
                evaluationmode = __ValidateView(StringDecoder.Decode(1618));
                return evaluationmode.Value;
            }
            set
            {
                evaluationmode = value;
            }
        }

        public string DID
        {
            get
            {
                if (!__ReadProperties.HasValue)
                    ValidateLicense();
                // After ValidateLicense this is the decoded, AldaRel-substituted text, not the
                // encoded form on disk.
                if (ContainsKey(StringDecoder.Decode(1326)))
                    return base[StringDecoder.Decode(1326)];
                throw new NullReferenceException(StringDecoder.Decode(1650));
            }
        }

        public string ExtractedDID
        {
            get
            {
                if (!__ReadProperties.HasValue)
                    ValidateLicense();
                return sExtractedDID;
            }
        }

        public string Platform
        {
            get
            {
                if (!__ReadProperties.HasValue)
                    ValidateLicense();
                return sPlatform;
            }
        }

        public int Size
        {
            get
            {
                if (!__ReadProperties.HasValue)
                    ValidateLicense();
                return DeviceSize;
            }
        }

        public string Market
        {
            get
            {
                if (!__ReadProperties.HasValue)
                    ValidateLicense();
                return sMarket;
            }
        }

        public string Description
        {
            get
            {
                if (ContainsKey(StringDecoder.Decode(1750)))
                    return base[StringDecoder.Decode(1750)];
                return null;
            }
        }

        public bool IsActivated
        {
            get { return __IIsActivated(); }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return GetLicenseManager().GetEncryptedBuffer().ExtractDate(StringDecoder.Decode(1382), base[StringDecoder.Decode(1382)]);
            }
        }

        public DateTime FTADate
        {
            get
            {
                if (_FTADate.HasValue)
                    return _FTADate.Value;
                if (!ContainsKey(StringDecoder.Decode(1774)))
                    return LicenseValidator.EpochDate;
                if (string.IsNullOrEmpty(base[StringDecoder.Decode(1774)]))
                    return LicenseValidator.EpochDate;
                // An encoded value is decoded. A plain value is accepted only when the entry is
                // writable. The tag group must equal the key name. Every rejection returns the
                // epoch date without caching, so it is retried on each access. Only a successful
                // parse is cached.
                var re = new Regex(StringDecoder.Decode(1792));
                string value;
                if (!re.IsMatch(base[StringDecoder.Decode(1774)]))
                {
                    // The stored date is encoded
                    value = GetLicenseManager().GetEncryptedBuffer().DecodeSerial(base[StringDecoder.Decode(1774)]);
                    if (string.IsNullOrEmpty(value))
                        return LicenseValidator.EpochDate;
                    if (!re.IsMatch(value))
                        return LicenseValidator.EpochDate;
                }
                else
                {
                    if (IsReadOnly())
                        return LicenseValidator.EpochDate;
                    value = base[StringDecoder.Decode(1774)];
                }
                var m = re.Match(value);
                if (m.Groups[StringDecoder.Decode(1924)].Value != StringDecoder.Decode(1774))
                    return LicenseValidator.EpochDate;
                // A month or day outside the calendar range makes the DateTime constructor throw.
                _FTADate = new DateTime(int.Parse(m.Groups[StringDecoder.Decode(1942)].Value), int.Parse(m.Groups[StringDecoder.Decode(1954)].Value), int.Parse(m.Groups[StringDecoder.Decode(1968)].Value));
                return _FTADate.Value;
            }
            set
            {
                _FTADate = value;
            }
        }

        // Forces the license properties to be parsed again on next access
        public void Refresh()
        {
            // Only the licence properties are re-parsed. Cached activation, evaluation, FTA and
            // AldaRel values are kept.
            __ReadProperties = null;
        }

        public bool HasFTADate
        {
            get
            {
                // Runs the same checks as FTADate without building the date, so the two must
                // change together.
                if (_FTADate.HasValue)
                    return true;
                if (!ContainsKey(StringDecoder.Decode(1774)))
                    return false;
                if (string.IsNullOrEmpty(base[StringDecoder.Decode(1774)]))
                    return false;
                var re = new Regex(StringDecoder.Decode(1792));
                string value;
                if (!re.IsMatch(base[StringDecoder.Decode(1774)]))
                {
                    value = GetLicenseManager().GetEncryptedBuffer().DecodeSerial(base[StringDecoder.Decode(1774)]);
                    if (string.IsNullOrEmpty(value))
                        return false;
                    if (!re.IsMatch(value))
                        return false;
                }
                else
                {
                    if (IsReadOnly())
                        return false;
                    value = base[StringDecoder.Decode(1774)];
                }
                if (re.Match(value).Groups[StringDecoder.Decode(1924)].Value != StringDecoder.Decode(1774))
                    return false;
                return true;
            }
        }

        // Returns true if the stored creator is not in plain form
        private bool __CreatorNeedsDecoding()
        {
            var re = new Regex(StringDecoder.Decode(1978));
            return !re.IsMatch(base[StringDecoder.Decode(2046)]);
        }

        private string __DecodeCreator()
        {
            var re = new Regex(StringDecoder.Decode(1978));
            // A failed decode clears CreatorString and returns the fallback string.
            string value = GetLicenseManager().GetEncryptedBuffer().DecodeSerial(base[StringDecoder.Decode(2046)]);
            if (string.IsNullOrEmpty(value) || !re.IsMatch(value))
            {
                CreatorString = null;
                return StringDecoder.Decode(2068);
            }
            CreatorString = value;
            return value;
        }

        public string Creator
        {
            get
            {
                if (!ContainsKey(StringDecoder.Decode(2046)))
                    return StringDecoder.Decode(2068);
                if (string.IsNullOrEmpty(base[StringDecoder.Decode(2046)]))
                    return StringDecoder.Decode(2068);
                if (__CreatorNeedsDecoding())
                    return __DecodeCreator();
                // A creator stored in plain form is not read from the entry. This returns the
                // cached field, which only the setter or an earlier decode fills.
                return CreatorString;
            }
            set
            {
                CreatorString = value;
            }
        }

        public ActivationTypes CodeStatus
        {
            get
            {
                try
                {
                    // Evergreen means a verified code whose expiry equals ReferenceDate, the date
                    // Activate(bool) uses. SetForTrial means the code verifies as of the epoch
                    // date. Exceptions, including a missing activation key, fall through to
                    // NotExist.
                    if (IsActivated && ExpirationDate == LicenseValidator.ReferenceDate)
                        return ActivationTypes.Evergreen;
                    if (GetLicenseManager().GetEncryptedBuffer().VerifyCode(StringDecoder.Decode(1382), base[StringDecoder.Decode(1382)], LicenseValidator.EpochDate))
                        return ActivationTypes.SetForTrial;
                }
                catch
                {
                    // Fall through to NotExist
                }
                return ActivationTypes.NotExist;
            }
        }

        public bool Activate(bool activate, int days)
        {
            if (IsReadOnly())
                return false;
            // The expiry counts from the current time of day. Zero or negative days give an expiry
            // that has already passed.
            DateTime expiration = DateTime.Now.AddDays((double)days);
            return Activate(activate, expiration);
        }

        public bool Activate(bool activate)
        {
            return Activate(activate, LicenseValidator.ReferenceDate);
        }

        public bool Activate(bool activate, DateTime expiration)
        {
            if (!activate)
            {
                // Deactivation clears the code and caches false without checking IsReadOnly.
                base[StringDecoder.Decode(1382)] = "";
                __IsActivated = false;
                return true;
            }
            // Clears the cache so the next IsActivated verifies the new code.
            __IsActivated = null;
            string code = GetLicenseManager().GetEncryptedBuffer().GenerateLicenseCode(StringDecoder.Decode(1382), expiration);
            if (code != null)
            {
                base[StringDecoder.Decode(1382)] = code;
                return true;
            }
            // If generation fails, the entry is cleared, so any previous code is lost as well.
            base[StringDecoder.Decode(1382)] = "";
            return false;
        }

        public bool Activate(ActivationTypes type, DateTime? expiration = null)
        {
            switch (type)
            {
                case ActivationTypes.Evergreen:
                    return Activate(true);
                case ActivationTypes.NotExist:
                    return Activate(false);
                case ActivationTypes.SetForTrial:
                    // A null expiration throws InvalidOperationException here.
                    return Activate(true, expiration.Value);
                default:
                    return false;
            }
        }

        internal override void serialize(StreamWriter writer)
        {
            // Data that ValidateLicense decoded is put back into stored form first: the
            // placeholder is restored and the data re-encoded. This must happen before
            // base.serialize writes the section.
            if (!GetLicenseManager().GetEncryptedBuffer().IsWellFormed(base[StringDecoder.Decode(1326)]))
            {
                if (IsAldaRel)
                    base[StringDecoder.Decode(1326)] = base[StringDecoder.Decode(1326)].Replace(base[StringDecoder.Decode(1356)], StringDecoder.Decode(1336));
                __EncodeBasicData();
            }
            // The evaluation code is regenerated with ReferenceDate on every save. A false value
            // never removes an existing entry.
            if (EvaluationMode)
            {
                if (!ContainsKey(StringDecoder.Decode(1618)))
                    Add(StringDecoder.Decode(1618), StringDecoder.Decode(2086));
                base[StringDecoder.Decode(1618)] = GetLicenseManager().GetEncryptedBuffer().GenerateLicenseCode(StringDecoder.Decode(1618), LicenseValidator.ReferenceDate);
            }
            if (_FTADate.HasValue)
            {
                if (!ContainsKey(StringDecoder.Decode(1774)))
                    Add(StringDecoder.Decode(1774), StringDecoder.Decode(2092));
                // The FTA date is always written encoded, even if it was read in plain form.
                string ftaText = string.Format(StringDecoder.Decode(2100), new object[] { StringDecoder.Decode(1774), _FTADate.Value.Year, _FTADate.Value.Month, _FTADate.Value.Day });
                base[StringDecoder.Decode(1774)] = GetLicenseManager().GetEncryptedBuffer().EncodeSerial(ftaText);
            }
            // The creator entry is always dropped on save, so it is never persisted.
            if (ContainsKey(StringDecoder.Decode(2046)))
                Remove(StringDecoder.Decode(2046));
            // True after SetAldaRelDate even if no entry existed, so setting a date alone makes
            // the entry appear on the next save.
            if (IsAldaRel)
            {
                if (!ContainsKey(StringDecoder.Decode(2152)))
                    Add(StringDecoder.Decode(2152), StringDecoder.Decode(2086));
                // Only the date, hour, minute and index are written. Seconds are lost, matching
                // the parse, which sets seconds to zero.
                string aldaRelText = string.Format(StringDecoder.Decode(2182), new object[] { AldaRelExpiration.Value.Year, AldaRelExpiration.Value.Month, AldaRelExpiration.Value.Day, AldaRelExpiration.Value.Hour, AldaRelExpiration.Value.Minute, AldaRelDuration });
                base[StringDecoder.Decode(2152)] = GetLicenseManager().GetEncryptedBuffer().EncodeSerial(aldaRelText);
            }
            base.serialize(writer);
        }

        public DateTime GetAldaRelDate()
        {
            if (!ContainsKey(StringDecoder.Decode(2152)))
                return LicenseValidator.EpochDate;
            if (string.IsNullOrEmpty(base[StringDecoder.Decode(2152)]))
                return LicenseValidator.EpochDate;
            // A value set by SetAldaRelDate is returned only when a non-empty stored entry also
            // exists.
            if (AldaRelExpiration.HasValue)
                return AldaRelExpiration.Value;
            __ParseAldaRelData();
            return AldaRelExpiration.Value;
        }

        public void SetAldaRelDate(DateTime value)
        {
            AldaRelExpiration = value;
        }

        public int GetAldaRelIndex()
        {
            if (!ContainsKey(StringDecoder.Decode(2152)))
                return -1;
            if (string.IsNullOrEmpty(base[StringDecoder.Decode(2152)]))
                return -1;
            // The index is taken as parsed whenever an expiry is cached, because both are filled
            // together by __ParseAldaRelData.
            if (AldaRelExpiration.HasValue)
                return AldaRelDuration;
            __ParseAldaRelData();
            return AldaRelDuration;
        }

        public void SetAldaRelIndex(int value)
        {
            AldaRelDuration = value;
        }

        private void __ParseAldaRelData()
        {
            var re = new Regex(StringDecoder.Decode(2268));
            string value;
            if (!re.IsMatch(base[StringDecoder.Decode(2152)]))
            {
                // The stored value is encoded
                value = GetLicenseManager().GetEncryptedBuffer().DecodeSerial(base[StringDecoder.Decode(2152)]);
                if (string.IsNullOrEmpty(value) || !re.IsMatch(value))
                {
                    // Even on failure AldaRelExpiration gets a value. IsAldaRel then reads true
                    // and the data is not parsed again. An index of -1 marks the failure.
                    AldaRelExpiration = LicenseValidator.EpochDate;
                    AldaRelDuration = -1;
                    return;
                }
            }
            else
            {
                value = base[StringDecoder.Decode(2152)];
            }
            var m = re.Match(value);
            // Invalid calendar or time components make the DateTime constructor throw. No error is
            // caught here.
            AldaRelExpiration = new DateTime(int.Parse(m.Groups[StringDecoder.Decode(1942)].Value), int.Parse(m.Groups[StringDecoder.Decode(1954)].Value), int.Parse(m.Groups[StringDecoder.Decode(1968)].Value), int.Parse(m.Groups[StringDecoder.Decode(2468)].Value), int.Parse(m.Groups[StringDecoder.Decode(2480)].Value), 0);
            AldaRelDuration = int.Parse(m.Groups[StringDecoder.Decode(2496)].Value);
        }
    }
}
