/*
 * Holds one product's license record as string attributes in the inherited key/value store,
 * reading, verifying and rewriting them through Product.LicenseManager. Static helpers pull
 * version numbers and fixed-position fields out of strings by regex. LoadLicense decrypts the
 * stored DID when needed, substitutes the market for the AldaRel tag, and parses date, market,
 * size and platform fields into cached members, which the properties load lazily while
 * m_Initialized is null. Activation, evaluation mode, FTA date, creator and AldaRel values are
 * verified or unsigned from their attributes and cached in nullable fields. serialize runs this in
 * reverse, re-tagging and encrypting the DID and re-signing attributes before the base class
 * writes them.
 */
using System;
using System.IO;
using Dortatro.Diagnostics.Products.CLI;
using System.Text.RegularExpressions;
using H7v2wk838BpYjBXkEJ6;
using hh3iMwAARS0VbZnNLmA;
using SSKpMoUYqRKPGZGFujc;

namespace ProductLicensing
{
    internal partial class LicensedProductInfo : LicenseStore, IProductInfo, ICommonLicense
    {
        private bool m_Encrypted;
        /// <summary>
        /// Null means not yet checked; CheckActivated fills it and Activate clears or sets it.
        /// </summary>
        private bool? m_Activated;
        /// <summary>
        /// Null until LoadLicense parses the DID successfully; the lazy properties call LoadLicense
        /// while it is null, and Refresh sets it back to null.
        /// </summary>
        private bool? m_Initialized;
        private System.Version m_Version;
        private string m_ExtractedDID;
        private DateTime? m_FTAExpirationDate;
        private bool? m_EvaluationMode;
        private string m_Creator;
        /// <summary>
        /// Any non-null value makes IsAldaRel true, which changes how LoadLicense and serialize
        /// treat the DID.
        /// </summary>
        private DateTime? m_AldaRelDateTime;
        /// <summary>
        /// Only meaningful alongside m_AldaRelDateTime; ParseAldaRelInfo sets both together.
        /// </summary>
        private int m_AldaRelSequence;

        public static Version ParseFourPartVersion(string s)
        {
            // The pattern is unanchored, so the first match anywhere is used; for example
            // "123.456" gives Version(1, 2, 3, 456).
            Regex skuPattern = new Regex(@"(\d)(\d)(\d).(\d{3})");
            if (!skuPattern.IsMatch(s))
            {
                // Returns null rather than throwing when no match is found.
                return null;
            }

            Match m = skuPattern.Match(s);
            return new Version(int.Parse(m.Groups[1].Value),
                int.Parse(m.Groups[2].Value),
                int.Parse(m.Groups[3].Value),
                int.Parse(m.Groups[4].Value));
        }

        public static Version ParseThreePartVersion(string s)
        {
            // Takes the first three consecutive digits anywhere in the input, so "v305" gives
            // Version(3, 0, 5).
            Regex skuPattern = new Regex(@"(\d)(\d)(\d)");
            if (!skuPattern.IsMatch(s))
            {
                return null;
            }

            Match m = skuPattern.Match(s);
            return new Version(int.Parse(m.Groups[1].Value),
                int.Parse(m.Groups[2].Value),
                int.Parse(m.Groups[3].Value));
        }

        public static bool MatchesPrimaryPattern(string s)
        {
            // Case-sensitive substring test; the text may appear anywhere in the input.
            Regex pattern = new Regex(@"aldarel");
            return pattern.IsMatch(s);
        }

        public static bool MatchesSecondaryPattern(string s)
        {
            // Anchored at both ends, so only a string of exactly seven digits passes.
            Regex pattern = new Regex(@"^(\d\d\d\d\d\d\d)$");
            return pattern.IsMatch(s);
        }

        public static string ExtractIdentifier(string s)
        {
            // The longer layout is tried first: a '4', twelve characters, seven captured digits,
            // then one more digit. Input shorter than 21 characters from the '4' falls through to
            // the shorter layout.
            Regex sPattern1 = new Regex(@"4(.{12}(?<market>\d{7}))\d");
            if (sPattern1.IsMatch(s))
            {
                return sPattern1.Match(s).Groups["market"].Value;
            }

            // Shorter layout: a '4', six characters, then seven captured digits; for example
            // "4ABCDEF1234567" returns "1234567".
            Regex sPattern2 = new Regex(@"4(.{6}(?<market>\d{7}))");
            if (sPattern2.IsMatch(s))
            {
                return sPattern2.Match(s).Groups["market"].Value;
            }

            return null;
        }

        public static int ProductSizeFromSKU(string s)
        {
            // Reads the digit 19 characters after a '4' that is itself followed by a digit; for a
            // '4' plus 18 characters plus "52", the result is 5.
            Regex sPattern = new Regex(@"4.{18}(?<size>\d)\d");
            if (sPattern.IsMatch(s))
            {
                return int.Parse(sPattern.Match(s).Groups["size"].Value);
            }

            // Same rule on the shorter layout, 13 characters after the '4'.
            sPattern = new Regex(@"4.{12}(?<size>\d)\d");
            if (sPattern.IsMatch(s))
            {
                return int.Parse(sPattern.Match(s).Groups["size"].Value);
            }

            // -1 marks that neither layout matched.
            return -1;
        }

        public static string ProductPlatformFromSKU(string s)
        {
            // Captures the single character 18 positions after a '4', provided it is not '1'; if
            // that character is '1' the engine tries later '4's instead.
            Regex sPattern = new Regex(@"4.{17}(?<platform>[^1])");
            if (sPattern.IsMatch(s))
            {
                return sPattern.Match(s).Groups["platform"].Value;
            }

            // Fallback for the shorter layout, 6 positions after the '4'.
            sPattern = new Regex(@"4.{5}(?<platform>[^1])");
            if (sPattern.IsMatch(s))
            {
                return sPattern.Match(s).Groups["platform"].Value;
            }

            return null;
        }

        public static string FormatRecord(string s)
        {
            // Input must be exactly seven digits, or null is returned.
            if (!MatchesSecondaryPattern(s))
            {
                return null;
            }

            Regex sPattern = new Regex(@"4(?<first>.{6})(?<market>\d{7})(?<last1>\d)(?<size>\d)(?<last2>\d)");

            Match m = sPattern.Match(s);

            // Joins the fixed prefix with the captured groups in the order given.
            return string.Format("05CF{0}{1}{2}{3}{4}{5}",
                m.Groups["first"].Value,
                m.Groups["market"].Value,
                m.Groups["last1"].Value,
                m.Groups["size"].Value,
                m.Groups["last2"].Value,
                m.Groups["platform"].Value);
        }

        internal bool ReadEncryptedFlag()
        {
            return m_Encrypted;
        }

        private void WriteEncryptedFlag(bool value)
        {
            m_Encrypted = value;
        }

        /// <summary>
        /// Plain string equality against Common.PlaceholderValue.
        /// </summary>
        internal static bool IsPlaceholderValue(string s)
        {
            return s == Common.PlaceholderValue;
        }

        protected LicensedProductInfo(LicensedProductInfo other) : base(other)
        {
            // The base constructor copies the attributes; the copy shares the same Product and so
            // the same LicenseManager.
            Product = other.Product;
            // Parsing again fills the copy's derived fields from the copied attributes instead of
            // copying the cached values.
            LoadLicense();
            // Both reads are there to fill the copy's evaluation and FTA caches; the values are
            // discarded.
            bool evaluationMode = EvaluationMode;
            DateTime ftaDate = FTADate;
        }

        internal override ProductRecord Clone()
        {
            // The copy reparses through the copy constructor above.
            return new LicensedProductInfo(this);
        }

        internal LicenseStatus LoadLicense()
        {
            // Valid is returned only when the DID key exists and its value parses. A missing key,
            // empty value, failed decrypt check, non-matching layout or any exception yields
            // Corrupted, and m_Initialized then stays null, so each lazy property read tries
            // again.
            try
            {
                if (this.ContainsKey(Common.AttribDID))
                {
                    if (string.IsNullOrEmpty(this[Common.AttribDID]))
                    {
                        // An empty DID is treated as corrupt and is not decrypted.
                        return LicenseStatus.Corrupted;
                    }
                    // Order matters: the stored DID is decrypted in place first, then
                    // GetAldaRelDate fills m_AldaRelDateTime, which IsAldaRel reads on the next
                    // line.
                    WriteEncryptedFlag(this.Product.LicenseManager.IsEncrypted(this[Common.AttribDID]));
                    if (ReadEncryptedFlag())
                    {
                        DecryptMarket();
                    }
                    GetAldaRelDate();
                    if (IsAldaRel)
                    {
                        // Every occurrence of the tag is replaced with the market attribute's
                        // value; serialize swaps the market back to the tag before encrypting.
                        this[Common.AttribDID] = this[Common.AttribDID].Replace(Common.AldaRelTag, this[Common.AttribMarket]);
                    }

                    string sDID = this[Common.AttribDID];
                    // Layout: six word characters, a four-digit year, two-digit month and day, a
                    // seven-digit market, single characters for last1, platform, size and last2,
                    // then a long trailing run of word characters. It is unanchored, so a match
                    // anywhere in the DID is accepted.
                    Regex pattern = new Regex(@"\w\w\w\w\w\w(?<year>\d{4})(?<month>\d\d)(?<day>\d\d)(?<market>\d\d\d\d\d\d\d)(?<last1>\w)(?<platform>\w)(?<size>\w)(?<last2>\w)\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w\w");
                    if (!pattern.IsMatch(sDID))
                    {
                        return LicenseStatus.Corrupted;
                    }
                    Match match = pattern.Match(sDID);

                    // Update members.
                    this.m_Version = new Version(
                        int.Parse(match.Groups[Common.IndexYear].Value),
                        int.Parse(match.Groups[Common.IndexMonth].Value),
                        int.Parse(match.Groups[Common.IndexDay].Value),
                        int.Parse(match.Groups[Common.IndexLast1].Value)
                        );

                    this.m_DIDMarket = match.Groups[Common.IndexMarket].Value;

                    // The size group matches any word character, so a letter there makes int.Parse
                    // throw, and the catch below turns that into Corrupted.
                    this.m_DIDSize = int.Parse(match.Groups[Common.IndexSize].Value);

                    this.m_DIDPlatform = match.Groups[Common.IndexPlatform].Value;

                    // Built from Major, Minor and Build only, so the fourth version part is left
                    // out; the result has the form "2021.3.15.1234567.5.A".
                    this.m_ExtractedDID = string.Format("{0}.{1}.{2}.{3}.{4}.{5}", m_Version.Major, m_Version.Minor, m_Version.Build,
                        this.m_DIDMarket, this.m_DIDSize, this.m_DIDPlatform);

                    // Set before ApplyExtractedDID runs, so if that call throws, the status
                    // returned is Corrupted while the record already counts as initialized.
                    m_Initialized = true;

                    ApplyExtractedDID(m_ExtractedDID);

                    return LicenseStatus.Valid;
                }
            }
            catch
            {
            }

            return LicenseStatus.Corrupted;
        }

        // This function will check the license and determine if it is activated.
        private bool CheckActivated()
        {
            try
            {
                // Once the flag is set, the cached answer is returned without verifying the
                // signature again.
                if (m_Activated != null)
                {
                    return (bool)m_Activated;
                }
                // Set to false before checking, so an early return, or a throw caught below,
                // leaves false cached. A later call then returns false instead of throwing again.
                m_Activated = false;

                if (!ContainsKey(Common.AttributeDateTime))
                {
                    // A missing date-time key counts as corruption: the catch below marks the
                    // product Corrupted and rethrows.
                    throw new NullReferenceException("This feature is corrupted. Please repair or reinstall.");
                }

                if (string.IsNullOrEmpty(this[Common.AttributeDateTime]))
                {
                    // An empty value is how Activate(false) records deactivation.
                    return false;
                }

                // The signature is checked against the current time.
                if (!Product.LicenseManager.SignatureVerify(Common.AttributeDateTime, this[Common.AttributeDateTime], DateTime.Now))
                {
                    return false;
                }

                m_Activated = true;
            }
            catch (System.Exception fee)
            {
                // The product-wide status is changed before the exception reaches the caller.
                Product.LicenseStatus = LicenseStatus.Corrupted;
                throw fee;
            }

            return true;
        }

        private bool IsAttributeValid(string key)
        {
            // Absent and empty values both count as invalid without calling the LicenseManager.
            if (!ContainsKey(key) || string.IsNullOrEmpty(this[key]))
            {
                return false;
            }
            return Product.LicenseManager.SignatureVerify(key, this[key], DateTime.Now);
        }

        private void EncryptMarket()
        {
            // Replaces the DID attribute with its signed form; DecryptMarket reverses this.
            string value = Product.LicenseManager.KeygenSign(this[Common.AttribDID]);
            this[Common.AttribDID] = value;
        }

        private void DecryptMarket()
        {
            string value  = Product.LicenseManager.KeygenUnsign(this[Common.AttribDID]);
            // The attribute is overwritten before the check below, so a value that fails the check
            // stays stored.
            this[Common.AttribDID] = value;
            // The unsigned value must contain seven consecutive digits somewhere, or an
            // InvalidDataException is thrown, which LoadLicense catches.
            Regex pattern1 = new Regex(@"\d\d\d\d\d\d\d");
            if (!pattern1.IsMatch(value))
            {
                throw new InvalidDataException("Detected a mismatch license! Please check your installation." + value);
            }
        }

        #region Properties

        // Implementing Interface
        public FeatureType FeatureType
        {
            get
            {
                return FeatureType.ProductInfo;
            }
        }

        /// <summary>
        /// True once m_AldaRelDateTime is set by a parse, by SetAldaRelDate, or by a failed
        /// parse.
        /// </summary>
        public bool IsAldaRel
        {
            get
            {
                return m_AldaRelDateTime != null;
            }
        }

        // Implementing Interface
        public System.Version Version
        {
            get
            {
                // Lazy load; if parsing fails, m_Version keeps its previous value, or null.
                if (m_Initialized == null)
                {
                    LoadLicense();
                }

                return m_Version;
            }
        }

        // Implementing Interface
        public bool EvaluationMode
        {
            get
            {
                // Cached after the first read; the setter only changes this cache, and serialize
                // signs it into the attribute when true.
                if (m_EvaluationMode != null)
                {
                    return (bool)m_EvaluationMode;
                }

                if (!this.ContainsKey(Common.AttribEvaluationMode))
                {
                    // A missing attribute is cached as false and is never verified.
                    m_EvaluationMode = false;
                    return (bool)m_EvaluationMode;
                }

                // A present but empty attribute also gives false through IsAttributeValid.
                m_EvaluationMode = IsAttributeValid(Common.AttribEvaluationMode);
                return (bool)m_EvaluationMode;        

            }
            set
            {
                this.m_EvaluationMode = value;
            }
        }

        // Implementing Interface
        public string DID
        {
            get
            {
                if (m_Initialized == null)
                {
                    LoadLicense();
                }

                if (ContainsKey(Common.AttribDID))
                {
                    // After LoadLicense this value may already be decrypted and have the market in
                    // place of the AldaRel tag.
                    return this[Common.AttribDID];
                }

                // Absence throws instead of returning null.
                throw new NullReferenceException("The product identifier is missing.");
            }
        }

        public string ExtractedDID
        {
            get
            {
                if (m_Initialized == null)
                {
                    LoadLicense();
                }

                return m_ExtractedDID;
            }
        }

        private string m_DIDPlatform;
        public string Platform
        {
            get
            {
                if (m_Initialized == null)
                {
                    LoadLicense();
                }

                return m_DIDPlatform;
            }
        }

        private int m_DIDSize;
        public int Size
        {
            get
            {
                if (m_Initialized == null)
                {
                    LoadLicense();
                }

                return m_DIDSize;
            }
        }

        private string m_DIDMarket;
        public string Market
        {
            get
            {
                if (m_Initialized == null)
                {
                    LoadLicense();
                }

                return m_DIDMarket;
            }
        }

        // Implementing Interface
        public string Description
        {
            get
            {
                // Null when the attribute is absent; the value is not verified.
                if (ContainsKey(Common.AttribDescription))
                {
                    return this[Common.AttribDescription];
                }
                return null;
            }
        }

        // Implementing Interface
        public bool IsActivated
        {
            get
            {
                return CheckActivated();
            }
        }

        // Implementing Interface
        public DateTime ExpirationDate
        {
            get
            {
                // Computed on every read from the raw attribute, with no caching.
                return Product.LicenseManager.DateStringToDateTime(Common.AttributeDateTime, this[Common.AttributeDateTime]);
            }
        }
        
        // Implementing Interface
        public DateTime FTADate
        {
            get
            {
                // Only a successfully parsed date is cached; each sentinel return below leaves the
                // cache empty, so the attribute is checked again next time.
                if (m_FTAExpirationDate != null)
                {
                    return (DateTime)m_FTAExpirationDate;
                }
                if (!this.ContainsKey(Common.AttribFTADate))
                {
                    return DateSentinels.NoExpirationDate;
                }

                if (string.IsNullOrEmpty(this[Common.AttribFTADate]))
                {
                    return DateSentinels.NoExpirationDate;
                }

                Regex pattern = new Regex(Common.DateTimeFormatRegEx);
                string sDateTime;
                // A value that does not look like a plain date is assumed to be signed and is
                // unsigned first.
                if (!pattern.IsMatch(this[Common.AttribFTADate]))
                {
                    sDateTime = Product.LicenseManager.KeygenUnsign(this[Common.AttribFTADate]);
                    if (string.IsNullOrEmpty(sDateTime))
                    {
                        return DateSentinels.NoExpirationDate;
                    }
                    if (!pattern.IsMatch(sDateTime))
                    {
                        return DateSentinels.NoExpirationDate;
                    }
                }
                else
                {
                    // A plain, unsigned date is ignored once Expired is true.
                    if (Expired)
                    {
                        return DateSentinels.NoExpirationDate;
                    }
                    sDateTime = this[Common.AttribFTADate];
                }

                Match match = pattern.Match(sDateTime);
                // The format group must equal the attribute's own key name; serialize writes that
                // name as the first formatted field, so values written for another key are
                // rejected.
                if (match.Groups[Common.IndexFormat].Value != Common.AttribFTADate)
                {
                    return DateSentinels.NoExpirationDate;
                }
                else
                {
                    // Builds a date with no time of day.
                    m_FTAExpirationDate = new DateTime(
                        int.Parse(match.Groups[Common.IndexYear].Value),
                        int.Parse(match.Groups[Common.IndexMonth].Value),
                        int.Parse(match.Groups[Common.IndexDay].Value)
                        );
                }

                return (DateTime)m_FTAExpirationDate;       
            }
            set
            {
                // Only the cache changes; serialize signs this date into the attribute.
                this.m_FTAExpirationDate = value;
            }
        }

        public void Refresh()
        {
            // Clears only m_Initialized. The activation, evaluation, FTA, creator and AldaRel
            // caches keep their values.
            m_Initialized = null;
        }

        // Implementing interface
        public bool HasFTADate
        {
            get
            {
                // Runs the same checks as FTADate but does not cache or build the date, so it
                // reports whether FTADate would parse a value.
                if (m_FTAExpirationDate != null)
                {
                    return true;
                }
                if (!ContainsKey(Common.AttribFTADate))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(this[Common.AttribFTADate]))
                {
                    return false;
                }

                Regex pattern = new Regex(Common.DateTimeFormatRegEx);
                string sDateTime;
                if (!pattern.IsMatch(this[Common.AttribFTADate]))
                {
                    sDateTime = Product.LicenseManager.KeygenUnsign(this[Common.AttribFTADate]);
                    if (string.IsNullOrEmpty(sDateTime))
                    {
                        return false;
                    }
                    if (!pattern.IsMatch(sDateTime))
                    {
                        return false;
                    }
                }
                else
                {
                    if (Expired)
                    {
                        return false;
                    }
                    sDateTime = this[Common.AttribFTADate];
                }

                Match match = pattern.Match(sDateTime);

                if (match.Groups[Common.IndexFormat].Value != Common.AttribFTADate)
                {
                    return false;
                }

                return true;

            }
        }

        private bool IsAttribEncryptedCreator()
        {
            // Any creator value that does not match the plain creator pattern is treated as
            // encrypted.
            Regex pattern = new Regex(Common.ProductInfoCreatorPattern);
            if (pattern.IsMatch(this[Common.AttributeCreator]))
            {
                return false;
            }
            return true;
        }

        private string InternalCreator
        {
            get
            {
                Regex pattern = new Regex(Common.ProductInfoCreatorPattern);
                // Unsigns on every read; success also refreshes the m_Creator cache, and failure
                // clears it.
                string test = Product.LicenseManager.KeygenUnsign(this[Common.AttributeCreator]);
                if (string.IsNullOrEmpty(test) || !pattern.IsMatch(test))
                {
                    m_Creator = null;
                    return Common.ProductInfoCreatorMissingString;
                }
                m_Creator = test;
                return test;
            }
        }

        // Implementing Interface
        public string Creator
        {
            get
            {
                // Absent and empty attributes give the missing-creator string, not null.
                if (!ContainsKey(Common.AttributeCreator))
                {
                    return Common.ProductInfoCreatorMissingString;
                }
                if (string.IsNullOrEmpty(this[Common.AttributeCreator]))
                {
                    return Common.ProductInfoCreatorMissingString;
                }
                if (IsAttribEncryptedCreator())
                {
                    return InternalCreator;
                }
                // A plain creator attribute is not returned; the cache is, which holds whatever
                // the setter or an earlier InternalCreator read stored, possibly null.
                return m_Creator;
            }
            set
            {
                // Only the cache changes; serialize removes the creator attribute, so this value
                // is not written out.
                this.m_Creator = value;
            }
        }

        public ActivationTypes CodeStatus
        {
            get
            {
                try
                {
                    // Evergreen needs both a valid activation and an expiration equal to the
                    // Evergreen sentinel.
                    if (IsActivated && ExpirationDate == DateSentinels.Evergreen)
                    {
                        return ActivationTypes.Evergreen;
                    }
                    // Otherwise the signature is checked against the NoExpirationDate sentinel
                    // instead of the current time.
                    if (Product.LicenseManager.SignatureVerify(Common.AttributeDateTime, this[Common.AttributeDateTime], DateSentinels.NoExpirationDate))
                    {
                        return ActivationTypes.SetForTrial;
                    }
                }
                catch
                {
                }

                // Any exception, including the rethrow from CheckActivated that has already marked
                // the product Corrupted, ends here as NotExist.
                return ActivationTypes.NotExist;
            }
        }

        #endregion

        public bool Activate(bool activate, int days)
        {
            // Activation is refused once Expired is true.
            if (Expired)
            {
                return false;
            }
            // Keeps the current time of day; days = 30 gives a date 30 days from now, and a
            // negative value gives a past date.
            DateTime expiration = DateTime.Now.AddDays(days);
            return Activate(activate, expiration);
        }

        public bool Activate(bool activate)
        {
            // No day count means the Evergreen sentinel expiration.
            return Activate(activate, DateSentinels.Evergreen);
        }

        public bool Activate(bool activate, DateTime expiration)
        {
            if (!activate)
            {
                // Deactivation stores an empty value, which CheckActivated reads as not activated.
                this[Common.AttributeDateTime] = "";
                m_Activated = false;
                return true;
            }

            // Clearing the cache makes the next IsActivated verify the newly written signature.
            m_Activated = null;
            string value = Product.LicenseManager.SignatureCreate(Common.AttributeDateTime, expiration);
            if (value != null)
            {
                this[Common.AttributeDateTime] = value;
                return true;
            }

            // A failed signature also empties the attribute; with the cache cleared, the next
            // check returns false.
            this[Common.AttributeDateTime] = "";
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
                    // For SetForTrial the expiration must be given; a null value makes .Value
                    // throw InvalidOperationException.
                    return Activate(true, expiration.Value);
                default:
                    // Any other enum value changes nothing and returns false.
                    return false;
            }
        }

        internal override void serialize(StreamWriter writer)
        {
            // Only a DID still in plain form is reworked, so a record that was never decrypted is
            // written unchanged.
            if (!Product.LicenseManager.IsEncrypted(this[Common.AttribDID]))
            {
                if (IsAldaRel)
                {
                    // Reverses LoadLicense's substitution: every occurrence of the market value
                    // goes back to the AldaRel tag before encryption.
                    this[Common.AttribDID] = this[Common.AttribDID].Replace(this[Common.AttribMarket], Common.AldaRelTag);
                }
                // The DID is encrypted in the in-memory attributes too, not only in the output.
                EncryptMarket();
            }

            // Reading EvaluationMode may first compute and cache it from the existing attribute.
            if (EvaluationMode)
            {
                if (!ContainsKey(Common.AttribEvaluationMode))
                {
                    // Makes sure the key exists before the indexer assignment below.
                    Add(Common.AttribEvaluationMode, Common.DefaultAttribValue);
                }
                // Signed with the Evergreen sentinel as its date.
                this[Common.AttribEvaluationMode] = Product.LicenseManager.SignatureCreate(Common.AttribEvaluationMode, DateSentinels.Evergreen);
            }

            // Only a cached FTA date is re-signed; an attribute whose date was never read or set
            // is written as it stands.
            if (m_FTAExpirationDate != null)
            {
                if (!ContainsKey(Common.AttribFTADate))
                {
                    Add(Common.AttribFTADate, Common.DefaultFTADateValue);
                }
                // The key name is the first formatted field, which is what FTADate's format-group
                // check expects when reading it back.
                string sDateTime = string.Format(Common.FTADateValueFormat, Common.AttribFTADate,
                    m_FTAExpirationDate.Value.Year, m_FTAExpirationDate.Value.Month, m_FTAExpirationDate.Value.Day);
                this[Common.AttribFTADate] = Product.LicenseManager.KeygenSign(sDateTime);
            }

            if (ContainsKey(Common.AttributeCreator))
            {
                // The creator attribute is never written out.
                Remove(Common.AttributeCreator);
            }

            // Set by a parse, by SetAldaRelDate, or by a failed parse; in the last case the
            // sentinel date with sequence -1 is written.
            if (IsAldaRel)
            {
                if (!ContainsKey(Common.AttribAldaRel))
                {
                    Add(Common.AttribAldaRel, Common.DefaultAttribValue);
                }
                // Minutes are the finest time unit kept; ParseAldaRelInfo reads the seconds back
                // as 0.
                string sAldaRel = string.Format(Common.AldaRelValueFormat,
                    m_AldaRelDateTime.Value.Year, m_AldaRelDateTime.Value.Month, m_AldaRelDateTime.Value.Day,
                    m_AldaRelDateTime.Value.Hour, m_AldaRelDateTime.Value.Minute, m_AldaRelSequence);
                // Stored signed; ParseAldaRelInfo accepts either this signed form or plain text.
                this[Common.AttribAldaRel] = Product.LicenseManager.KeygenSign(sAldaRel);
            }

            // Runs last so the base writer sees all the attributes updated above.
            base.serialize(writer);
        }

        public DateTime GetAldaRelDate()
        {
            // A missing or empty attribute returns the sentinel without caching it, so IsAldaRel
            // stays false. These checks run before the cache, so a value from SetAldaRelDate is
            // not returned here when the key is absent.
            if (!ContainsKey(Common.AttribAldaRel))
            {
                return DateSentinels.NoExpirationDate;
            }
            if (string.IsNullOrEmpty(this[Common.AttribAldaRel]))
            {
                return DateSentinels.NoExpirationDate;
            }
            if (m_AldaRelDateTime != null)
            {
                return (DateTime)m_AldaRelDateTime;
            }

            // ParseAldaRelInfo sets m_AldaRelDateTime on both its paths, so the cast is not null
            // unless parsing throws.
            ParseAldaRelInfo();
            return (DateTime)m_AldaRelDateTime;
        }

        public void SetAldaRelDate(DateTime value)
        {
            // A non-null date makes IsAldaRel true, so the next serialize writes an AldaRel
            // attribute.
            m_AldaRelDateTime = value;
        }

        public int GetAldaRelSequence()
        {
            // -1 marks an absent or empty attribute, matching the sentinel date in GetAldaRelDate.
            if (!ContainsKey(Common.AttribAldaRel))
            {
                return -1;
            }
            if (string.IsNullOrEmpty(this[Common.AttribAldaRel]))
            {
                return -1;
            }
            // The date field serves as the cache flag for both values, because ParseAldaRelInfo
            // sets them together.
            if (m_AldaRelDateTime != null)
            {
                return m_AldaRelSequence;
            }

            ParseAldaRelInfo();
            return m_AldaRelSequence;
        }

        public void SetAldaRelSequence(int value)
        {
            // Changes only the sequence; IsAldaRel depends on the date alone.
            m_AldaRelSequence = value;
        }

        private void ParseAldaRelInfo()
        {
            Regex pattern = new Regex(Common.AldaRelPattern);
            string sAldaRel;
            // Plain text is used directly; anything else is assumed signed and unsigned first.
            if (!pattern.IsMatch(this[Common.AttribAldaRel]))
            {
                sAldaRel = Product.LicenseManager.KeygenUnsign(this[Common.AttribAldaRel]);
                if (string.IsNullOrEmpty(sAldaRel) || !pattern.IsMatch(sAldaRel))
                {
                    // A failed parse still stores a non-null date, so IsAldaRel becomes true and
                    // serialize later writes the sentinel date with sequence -1.
                    m_AldaRelDateTime = DateSentinels.NoExpirationDate;
                    m_AldaRelSequence = -1;
                    return;
                }
            }
            else
            {
                sAldaRel = this[Common.AttribAldaRel];
            }

            Match match = pattern.Match(sAldaRel);
            // Seconds are always 0, matching the minute-precision value serialize writes.
            m_AldaRelDateTime = new DateTime(
                int.Parse(match.Groups[Common.IndexYear].Value),
                int.Parse(match.Groups[Common.IndexMonth].Value),
                int.Parse(match.Groups[Common.IndexDay].Value),
                int.Parse(match.Groups[Common.IndexHour].Value),
                int.Parse(match.Groups[Common.IndexMinute].Value),
                0);
            // int.Parse accepts only what the pattern's sequence group captured; a failure here
            // throws to the caller.
            m_AldaRelSequence = int.Parse(match.Groups[Common.IndexSequence].Value);
        }
    }
}
