/*
 * Wraps a software license and exposes its fields as properties. The license is loaded either from
 * CFG data through a LicenseClient core or from INI text or bytes through LicenseFile. Each public
 * LoadLicense overload trims the serial and hands off to a private loader. That loader checks the
 * identity and the calling assembly's signature, checks the license format where it can, and
 * builds the result: a License holding the core for CFG, or a LicenseFile for INI. Most getters
 * query the core on every read and map its integer result code: zero is success, some codes are
 * recorded in PropertyStatus with a default value returned, and the rest throw LicenseExeception.
 * Several date getters cache their first parsed value in a field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using CodeSigning;
using LicenseManagement;
using Licensing;
using UserIdentityFormatting;

namespace Dortatro.Diagnostics.Products.CLI
{
  /// <summary>
  /// Instances come only from the private constructor, which the CFG loaders and GetProperty call.
  /// INI loads return a LicenseFile instead of this class.
  /// </summary>
  public class License : ILicense, ILicenseInfo, IDisposable
  {
    /// <summary>
    /// ASCII form of the trimmed serial. The CFG loaders set it once and pass it to the core when
    /// it loads or validates the license data.
    /// </summary>
    private string arrSerial = string.Empty;
    /// <summary>
    /// Cached bundle text. An empty value means it has not been fetched yet, so Bundle keeps asking
    /// the core until it gets a non-empty value.
    /// </summary>
    private string bundle = string.Empty;
    /// <summary>
    /// Lazy caches for parsed dates. Null means either not read yet or absent, so an absent date is
    /// queried from the core again on every read.
    /// </summary>
    private DateTime? timeout;
    private DateTime? bundleSaleDate;
    private DateTime? ftaDate;
    private DateTime? presaleCustomerMessageTimeout;
    private LicenseClient core;
    private FormattedUserIdentity userIdentity;
    private LicenseStatus licenseStatus;
    private AuthenticationStatus authStatus;
    private LicenseType type;
    /// <summary>
    /// Maps property field names to the error recorded when a getter could not read that field.
    /// Getters that fall back to a default value write here instead of throwing.
    /// </summary>
    private Dictionary<string, LicenseError> propertyStatus;

    public static string ProductFileName => "Product.CFG";

    public static string BuildFileName => "Build.CFG";

    /// <summary>
    /// nameof(CLI) yields the last namespace segment, so the result is "CLI.ini".
    /// </summary>
    public static string ConfigurationFileName => nameof (CLI) + ".ini";

    private LicenseClient Core
    {
      get => this.core;
      set => this.core = value;
    }

    /// <summary>
    /// Starts with an empty serial and an empty status map, so getters can record errors as soon as
    /// the core is set.
    /// </summary>
    private License(LicenseClient core)
    {
      this.arrSerial = string.Empty;
      this.Core = core;
      this.PropertyStatus = new Dictionary<string, LicenseError>();
    }

    /// <summary>
    /// Both conditions must hold: a debugger is attached or the stack trace contains the marker
    /// text, and the upper-cased user domain name contains one of the two fixed names.
    /// </summary>
    private static bool IsDebug()
    {
      return (Debugger.IsAttached || Environment.StackTrace.Contains("OpenUpLDPref")) && (Environment.UserDomainName.ToUpper().Contains("GARLAVIO") || Environment.UserDomainName.ToUpper().Contains("SNAPONLOANERS"));
    }

    /// <summary>
    /// Throws LicenseExeception on the first missing identity field or an undefined application
    /// type. The returned flag comes only from the assembly signature check.
    /// </summary>
    private static bool Authenticate(Assembly assembly, LicenseUserIdentity user)
    {
      if (user == null)
        throw new LicenseExeception("Argument Error: LicenseUserIdentity is null");
      if (string.IsNullOrEmpty(user.Name))
        throw new LicenseExeception("Argument Error: LicenseUserIdentity.Name is null");
      if (string.IsNullOrEmpty(user.Address))
        throw new LicenseExeception("Argument Error: LicenseUserIdentity.Address is null");
      if (string.IsNullOrEmpty(user.Application))
        throw new LicenseExeception("Argument Error: LicenseUserIdentity.Application is null");
      if (!Enum.IsDefined(typeof (HostApplicationType), (object) user.ApplicationType))
        throw new LicenseExeception("Argument Error: LicenseUserIdentity.ApplicationType is not HostApplicationType.Simon nor ApplicationTypeLara.");
      return AssemblySignatureVerifier.IsTrustedAssembly(assembly);
    }

    public string ProductName
    {
      get
      {
        string productName;
        // Not cached: every read calls the core, and a nonzero code throws with that code
        // attached.
        int num = this.Core.TryGetProductName(out productName);
        if (num != 0)
          throw new LicenseExeception("Failed to get product name.", LicenseError.ERROR_GET_PRODUCT_NAME, num);
        return productName;
      }
    }

    public string Bundle
    {
      get
      {
        if (string.IsNullOrEmpty(this.bundle))
        {
          // The out argument writes straight into the cache field, so after one success later
          // reads skip the core.
          int bundle = this.Core.TryGetBundle(out this.bundle);
          if (bundle != 0)
            throw new LicenseExeception("Failed to get bundle.", LicenseError.ERROR_GET_BUNDLE, bundle);
        }
        return this.bundle;
      }
    }

    public int Size
    {
      get
      {
        string data;
        // The core returns the size as text. Code 0 parses it, and int.Parse throws if the text is
        // not a whole number. Code 1018 records ERROR_ACCESS_VALIDATION, any other code records
        // ERROR_EMPTY_FIELD, and both failure paths return 0.
        switch (this.Core.TryGetMinimumMediaSize(out data))
        {
          case 0:
            return int.Parse(data);
          case 1018:
            LicenseHelpers.SetError(this.PropertyStatus, PropertyField.Size, LicenseError.ERROR_ACCESS_VALIDATION);
            return 0;
          default:
            LicenseHelpers.SetError(this.PropertyStatus, PropertyField.Size, LicenseError.ERROR_EMPTY_FIELD);
            return 0;
        }
      }
    }

    public string Build_DID
    {
      get
      {
        try
        {
          // Example: build version 5.2, release build 7, market "US", size 1234 and product "abc"
          // give "527_US001234_ABC", with the size padded to six digits. Any exception, such as
          // from a null version, is caught: the error is recorded and an empty string returned.
          return string.Format("{0}{1}{2}_{3}{4:000000}_{5}", (object) this.BuildVersion.Major, (object) this.BuildVersion.Minor, (object) this.ReleaseVersion.Build, (object) this.Market, (object) this.Size, (object) this.ProductName.ToUpper());
        }
        catch
        {
          LicenseHelpers.SetError(this.PropertyStatus, PropertyField.Build_DID, LicenseError.ERROR_ACCESS_VALIDATION);
          return string.Empty;
        }
      }
    }

    public string Bundle_DID
    {
      get
      {
        try
        {
          // Without optional input, the ID leaves out the release build and puts "0000" where the
          // size would be. Release 5.2, market "US" and product "abc" give "52US0000_ABC".
          if (!this.Core.IsOptionalInputSet())
            return string.Format("{0}{1}{2}0000_{3}", (object) this.ReleaseVersion.Major, (object) this.ReleaseVersion.Minor, (object) this.Market, (object) this.ProductName.ToUpper());
          // With optional input, the layout matches Build_DID, but major and minor come from
          // ReleaseVersion instead of BuildVersion.
          return string.Format("{0}{1}{2}_{3}{4:000000}_{5}", (object) this.ReleaseVersion.Major, (object) this.ReleaseVersion.Minor, (object) this.ReleaseVersion.Build, (object) this.Market, (object) this.Size, (object) this.ProductName.ToUpper());
        }
        catch
        {
          LicenseHelpers.SetError(this.PropertyStatus, PropertyField.Bundle_DID, LicenseError.ERROR_ACCESS_VALIDATION);
          return string.Empty;
        }
      }
    }

    public SaleStatus SaleStatus
    {
      get
      {
        bool data1 = false;
        // Checks run in a fixed order: demo, then loaner, then whether a presale message timeout
        // exists. The first that holds wins, so a license flagged both demo and loaner reports
        // Demo.
        int sale1 = this.Core.TryGetDemoStatus(ref data1);
        if (sale1 != 0)
          throw new LicenseExeception("Failed to get IsDemo.", LicenseError.ERROR_GET_SALE_STATUS, sale1);
        if (data1)
          return SaleStatus.Demo;
        bool data2 = false;
        int sale2 = this.Core.TryGetLoanerStatus(ref data2);
        if (sale2 != 0)
          throw new LicenseExeception("Failed to get IsLoaner.", LicenseError.ERROR_GET_SALE_STATUS, sale2);
        if (data2)
          return SaleStatus.Loaner;
        // Any presale timeout date, even one already past, gives ToBeSold. Only a null value gives
        // PostCustomerSale.
        return this.PreSaleCustomerMessageTimeout.HasValue ? SaleStatus.ToBeSold : SaleStatus.PostCustomerSale;
      }
    }

    public string Market
    {
      get
      {
        string market;
        // Any nonzero code yields an empty string instead of throwing, and nothing is recorded in
        // PropertyStatus.
        return this.Core.TryGetMarket(out market) != 0 ? string.Empty : market;
      }
    }

    public DateTime? Timeout
    {
      get
      {
        if (this.timeout.HasValue)
          return this.timeout;
        string data;
        int num = this.Core.TryGetLicenseTimeout(out data);
        // Code 1014 or blank text counts as no timeout and returns null before the generic error
        // check. Because nothing is cached, the core is asked again on the next read.
        if (num == 1014 || string.IsNullOrWhiteSpace(data))
          return new DateTime?();
        if (num != 0)
          throw new LicenseExeception("Failed to get TimeOut.", LicenseError.ERROR_GET_TIMEOUT, num);
        try
        {
          // The parsed date is converted to local time before caching. A parse failure becomes
          // ERROR_INVALID_VALUE, with the raw text in the message.
          this.timeout = new DateTime?(LicenseHelpers.ParseDate(data).ToLocalTime());
          return this.timeout;
        }
        catch
        {
          throw new LicenseExeception(string.Format("Invalid TimeOut substance [{0}].", (object) data), LicenseError.ERROR_INVALID_VALUE);
        }
      }
    }

    public DateTime? BundleSaleDate
    {
      get
      {
        if (this.bundleSaleDate.HasValue)
          return this.bundleSaleDate;
        string data = string.Empty;
        int num = this.Core.TryGetBundleSaleDate(out data);
        // As with Timeout, code 1014 or blank text returns an uncached null. Only code 0 reaches
        // parsing, and every other code throws ERROR_GET_BUNDLE_SALE_DATE.
        if (num == 1014 || string.IsNullOrWhiteSpace(data))
          return new DateTime?();
        switch (num)
        {
          case 0:
            try
            {
              this.bundleSaleDate = new DateTime?(LicenseHelpers.ParseDate(data).ToLocalTime());
              return this.bundleSaleDate;
            }
            catch
            {
              throw new LicenseExeception(string.Format("Invalid BundleSaleDate substance [{0}].", (object) data), LicenseError.ERROR_INVALID_VALUE);
            }
          default:
            throw new LicenseExeception("Failed to get BundleSaleDate.", LicenseError.ERROR_GET_BUNDLE_SALE_DATE, num);
        }
      }
    }

    public bool IsBundleSaleFree
    {
      get
      {
        bool data = false;
        int num = this.Core.TryGetCurrentBundleFree(ref data);
        // Code 1014 is read as not free rather than as an error. Other nonzero codes throw.
        switch (num)
        {
          case 0:
            return data;
          case 1014:
            return false;
          default:
            throw new LicenseExeception("Failed to get IsBundleSaleFree.", LicenseError.ERROR_GET_BUNDLE_SALE_FREE_FLAG, num);
        }
      }
    }

    public DateTime? FTADate
    {
      get
      {
        if (this.ftaDate.HasValue)
          return this.ftaDate;
        string data;
        int num = this.Core.TryGetFtaDate(out data);
        // Same rules as Timeout: 1014 or blank gives an uncached null, other failures throw, and a
        // successful parse is cached in local time.
        if (num == 1014 || string.IsNullOrWhiteSpace(data))
          return new DateTime?();
        if (num != 0)
          throw new LicenseExeception("Failed to get FTADate.", LicenseError.ERROR_GET_FTA_DATE, num);
        try
        {
          this.ftaDate = new DateTime?(LicenseHelpers.ParseDate(data).ToLocalTime());
          return this.ftaDate;
        }
        catch
        {
          throw new LicenseExeception(string.Format("Invalid FTADate substance [{0}].", (object) data), LicenseError.ERROR_INVALID_VALUE);
        }
      }
    }

    public Version ReleaseVersion
    {
      get
      {
        string releaseVersionText = string.Empty;
        // Without optional input, the version is parsed from the bundle text, so Bundle must hold
        // a dotted version such as "5.2.7". Otherwise Version.Parse throws, and that exception is
        // not caught here.
        if (!this.Core.IsOptionalInputSet())
          return Version.Parse(this.Bundle);
        // With optional input, code 0 parses the release text. Code 1018 and all other codes
        // record an error and return null, which callers such as Build_DID must be ready for.
        switch (this.Core.TryGetBundleRelease(out releaseVersionText))
        {
          case 0:
            return Version.Parse(releaseVersionText);
          case 1018:
            LicenseHelpers.SetError(this.PropertyStatus, PropertyField.ReleaseVersion, LicenseError.ERROR_ACCESS_VALIDATION);
            return (Version) null;
          default:
            LicenseHelpers.SetError(this.PropertyStatus, PropertyField.ReleaseVersion, LicenseError.ERROR_EMPTY_FIELD);
            return (Version) null;
        }
      }
    }

    public Version BuildVersion
    {
      get
      {
        string releaseVersionText = string.Empty;
        // Read from the core's bundle version on every access. Failures record an error and return
        // null rather than throwing.
        switch (this.Core.TryGetBundleVersion(out releaseVersionText))
        {
          case 0:
            return Version.Parse(releaseVersionText);
          case 1018:
            LicenseHelpers.SetError(this.PropertyStatus, PropertyField.ReleaseVersion, LicenseError.ERROR_ACCESS_VALIDATION);
            return (Version) null;
          default:
            LicenseHelpers.SetError(this.PropertyStatus, PropertyField.BuildVersion, LicenseError.ERROR_EMPTY_FIELD);
            return (Version) null;
        }
      }
    }

    public string Language
    {
      get
      {
        string data = string.Empty;
        int content = this.Core.TryGetLanguage(out data);
        // Code 1018 records ERROR_ACCESS_VALIDATION and returns an empty string. Other nonzero
        // codes throw.
        if (content == 1018)
        {
          LicenseHelpers.SetError(this.PropertyStatus, PropertyField.Language, LicenseError.ERROR_ACCESS_VALIDATION);
          return string.Empty;
        }
        if (content != 0)
          throw new LicenseExeception("Failed to get Language.", LicenseError.ERROR_GET_LANGUAGE, content);
        return data;
      }
    }

    public string BundleUpgradeFromVersion
    {
      get
      {
        string data;
        int num = this.Core.TryGetBundleUpgradeFromVersion(out data);
        // Code 1014 records ERROR_EMPTY_FIELD and returns an empty string instead of throwing.
        if (num == 1014)
        {
          LicenseHelpers.SetError(this.PropertyStatus, PropertyField.BundleUpgradeFromVersion, LicenseError.ERROR_EMPTY_FIELD);
          return string.Empty;
        }
        if (num != 0)
          throw new LicenseExeception("Failed to get BundleUpgradeFromVersion.", LicenseError.ERROR_GET_BUNDLE_UPGRADE_FROM_VERSION, num);
        return data;
      }
    }

    public LicenseStatus LicenseStatus
    {
      get => this.licenseStatus;
      private set => this.licenseStatus = value;
    }

    public AuthenticationStatus AuthenticationStatus
    {
      get => this.authStatus;
      private set => this.authStatus = value;
    }

    /// <summary>
    /// Always false for this license kind, with no core query.
    /// </summary>
    public bool IsEUROEnabled => false;

    public bool DisplayNotPaidInFullMessage
    {
      get
      {
        bool data = false;
        // Any nonzero code throws. There is no code treated as an absent value here.
        int flag = this.Core.TryGetNotPaidInFullMessageStatus(ref data);
        if (flag != 0)
          throw new LicenseExeception("Failed to get DisplayNotPaidInFullMessageFlag.", LicenseError.ERROR_GET_NOT_PAID_IN_FULL_MSG_FLAG, flag);
        return data;
      }
    }

    public bool DisplaySubsExpiredMessageStatus
    {
      get
      {
        bool data = false;
        int status = this.Core.TryGetSubsExpiredMessageStatus(ref data);
        // Code 1014 is accepted like success, so the result is whatever the core left in data.
        // That is false if the core did not write it.
        switch (status)
        {
          case 0:
          case 1014:
            return data;
          default:
            throw new LicenseExeception("Failed to get DisplaySubsExpiredMessageStatus.", LicenseError.ERROR_GET_DISPLAY_SUB_EXPIRATION_MSG_STATUS, status);
        }
      }
    }

    public string NationalAccountCustomerId
    {
      get
      {
        string data = string.Empty;
        int accountCustomerId = this.Core.TryGetCustomer(out data);
        // Blank data is checked before the code. An empty id therefore records ERROR_EMPTY_FIELD
        // and returns an empty string whatever code came back.
        if (accountCustomerId == 1014 || string.IsNullOrWhiteSpace(data))
        {
          LicenseHelpers.SetError(this.PropertyStatus, PropertyField.NationalAccountCustomerId, LicenseError.ERROR_EMPTY_FIELD);
          return string.Empty;
        }
        if (accountCustomerId != 0)
          throw new LicenseExeception("Failed to get NationalAccountCustomerId.", LicenseError.ERROR_GET_NATIONAL_ACCOUNT_CUSTOMER_ID, accountCustomerId);
        return data;
      }
    }

    public bool NationalAccountRenewMode
    {
      get
      {
        bool data = false;
        // Any nonzero code throws ERROR_GET_NATIONAL_ACCOUNT_RENEW_MODE.
        int accountRenewMode = this.Core.TryGetLicenseRenewalMode(ref data);
        if (accountRenewMode != 0)
          throw new LicenseExeception("Failed to get NationalAccountRenewMode.", LicenseError.ERROR_GET_NATIONAL_ACCOUNT_RENEW_MODE, accountRenewMode);
        return data;
      }
    }

    public LicenseType LicenseType
    {
      get => this.type;
      internal set => this.type = value;
    }

    public DateTime? PreSaleCustomerMessageTimeout
    {
      get
      {
        if (this.presaleCustomerMessageTimeout.HasValue)
          return this.presaleCustomerMessageTimeout;
        string data;
        int customerMessageTimeout = this.Core.TryGetPreSaleCustomerMessageStatus(out data);
        if (customerMessageTimeout == 1014 || string.IsNullOrWhiteSpace(data))
          return new DateTime?();
        if (customerMessageTimeout != 0)
          throw new LicenseExeception("Failed to get PreSaleCustomerMsgTimeout.", LicenseError.ERROR_GET_PRESALE_CUSTOMER_MSG_TIMEOUT, customerMessageTimeout);
        try
        {
          // Unlike the other dates, a parse failure is swallowed. The cache stays null, the getter
          // returns null, and the next read tries again.
          this.presaleCustomerMessageTimeout = new DateTime?(LicenseHelpers.ParseDate(data).ToLocalTime());
        }
        catch
        {
        }
        return this.presaleCustomerMessageTimeout;
      }
    }

    public bool IsUTF8Encoded => false;

    public Dictionary<string, LicenseError> PropertyStatus
    {
      get => this.propertyStatus;
      internal set => this.propertyStatus = value;
    }

    /// <summary>
    /// Entry point for INI text. Trims the serial before passing it on.
    /// </summary>
    public static ILicense LoadLicense(
      LicenseUserIdentity identity,
      byte[] serial,
      string licenseIni,
      NagIdentifier nagFlag,
      List<string> euroModules = null,
      bool isBundleSaleFree = false,
      DateTime? bundleSaleDate = null,
      string bundleSaleVersion = null)
    {
      return License.LoadIniLicense(identity, LicenseHelpers.Trim(serial), licenseIni, nagFlag, euroModules, isBundleSaleFree, bundleSaleDate, bundleSaleVersion);
    }

    private static ILicense LoadIniLicense(
      LicenseUserIdentity identity,
      byte[] serial,
      string licenseIni,
      NagIdentifier nagFlag,
      List<string> euroModules = null,
      bool isBundleSaleFree = false,
      DateTime? bundleSaleDate = null,
      string bundleSaleVersion = null)
    {
      Assembly callingAssembly = Assembly.GetCallingAssembly();
      // A caller that fails the signature check may continue only when IsDebug holds. The flag is
      // then passed on, so the loaded license can record the lower access level.
      bool isValid = License.Authenticate(callingAssembly, identity);
      if (!isValid && !License.IsDebug())
        throw new LicenseExeception("Authentication Error: " + callingAssembly.ToString(), LicenseError.ERROR_AUTHENTICATION);
      // Rejects non-INI content so CFG data is sent to the other overloads.
      if (LicenseHelpers.GetLicenseType(licenseIni) != LicenseType.LicenseINI)
        throw new LicenseExeception("This entry point is for INI file. Use LoadLicense(..., string productFile, string buildFile = null, string contentFile = null) or LoadLicense(..., byte[] productFile, byte[] buildFile = null, byte[] contentFile = null) instead.", LicenseError.ERROR_LICENSE_TYPE);
      LicenseFile licenseData = new LicenseFile("04125314A3D4.ini", serial, isValid);
      // LicenseFile may deny authentication on its own, even after the caller check above passed.
      if (licenseData.AuthenticationStatus == AuthenticationStatus.Denied)
        throw new LicenseExeception("Authentication Error", LicenseError.ERROR_AUTHENTICATION);
      LicenseStatus licenseStatus = licenseData.LoadFromIniText(licenseIni);
      // Load results other than Valid or Untied return null rather than throwing, so callers must
      // check for null.
      if (licenseStatus != LicenseStatus.Valid && licenseStatus != LicenseStatus.Untied)
        return (ILicense) null;
      if (euroModules != null)
        licenseData.IsBundleSaleFree = licenseData.IsAnyActivated(euroModules);
      // Sale status is updated from the nag flag before the caller-supplied sale date, free flag,
      // type and upgrade version are stored.
      licenseData.UpdateSaleStatus(nagFlag);
      licenseData.BundleSaleDate = bundleSaleDate;
      licenseData.IsBundleSaleFree = isBundleSaleFree;
      licenseData.LicenseType = LicenseType.LicenseINI;
      licenseData.BundleUpgradeFromVersion = bundleSaleVersion;
      return (ILicense) licenseData;
    }

    public static ILicense LoadLicense(
      LicenseUserIdentity identity,
      byte[] serial,
      byte[] licenseFile,
      NagIdentifier nagFlag)
    {
      // Entry point for INI bytes. Unlike the text path, it makes no license-type check on the
      // content.
      return License.LoadIniLicenseFromBytes(identity, LicenseHelpers.Trim(serial), licenseFile, nagFlag);
    }

    private static ILicense LoadIniLicenseFromBytes(
      LicenseUserIdentity identity,
      byte[] serial,
      byte[] licenseFile,
      NagIdentifier nagFlag)
    {
      Assembly callingAssembly = Assembly.GetCallingAssembly();
      bool isValid = License.Authenticate(callingAssembly, identity);
      if (!isValid && !License.IsDebug())
        throw new LicenseExeception("Authentication Error: " + callingAssembly.ToString(), LicenseError.ERROR_AUTHENTICATION);
      LicenseFile licenseData = new LicenseFile("DDDDDDDDDDDD", serial, isValid);
      if (licenseData.AuthenticationStatus == AuthenticationStatus.Denied)
        throw new LicenseExeception("Authentication Error", LicenseError.ERROR_AUTHENTICATION);
      // The bytes are read through a MemoryStream. The same Valid or Untied rule as the text
      // loader decides between a license and null.
      LicenseStatus licenseStatus = licenseData.LoadFromStream(new MemoryStream(licenseFile));
      if (licenseStatus != LicenseStatus.Valid && licenseStatus != LicenseStatus.Untied)
        return (ILicense) null;
      licenseData.UpdateSaleStatus(nagFlag);
      // The byte path takes no sale arguments, so it resets the license to not free with no sale
      // date.
      licenseData.IsBundleSaleFree = false;
      licenseData.BundleSaleDate = new DateTime?();
      licenseData.LicenseType = LicenseType.LicenseINI;
      return (ILicense) licenseData;
    }

    public static ILicense LoadLicense(
      LicenseUserIdentity identity,
      byte[] serial,
      byte[] productFile,
      byte[] buildFile = null,
      byte[] contentFile = null)
    {
      // Entry point for CFG data held in memory. The product, build and content buffers go to the
      // core as given.
      return License.LoadCfgLicenseFromBytes(identity, LicenseHelpers.Trim(serial), productFile, buildFile, contentFile);
    }

    private static ILicense LoadCfgLicenseFromBytes(
      LicenseUserIdentity identity,
      byte[] serial,
      byte[] productFile,
      byte[] buildFile = null,
      byte[] contentFile = null)
    {
      Assembly callingAssembly = Assembly.GetCallingAssembly();
      bool isValid = License.Authenticate(callingAssembly, identity);
      if (!isValid && !License.IsDebug())
        throw new LicenseExeception("Authentication Error: " + callingAssembly.ToString(), LicenseError.ERROR_AUTHENTICATION);
      License license = new License(new LicenseClient());
      license.userIdentity = new FormattedUserIdentity(identity);
      // The serial is converted once and stored, so the core and later reads use the same string.
      license.arrSerial = LicenseHelpers.GetASCIISerialString(serial);
      license.LicenseType = LicenseType.LicenseCFG;
      // A caller that passed only through IsDebug gets GrantedDevelopmentAccess instead of
      // Granted.
      license.AuthenticationStatus = isValid ? AuthenticationStatus.Granted : AuthenticationStatus.GrantedDevelopmentAccess;
      // A true result from LoadLicenseData is treated as failure and throws. Only on false is the
      // license marked Valid.
      if (license.Core.LoadLicenseData(license.arrSerial, productFile, buildFile, contentFile))
        throw new LicenseExeception("CLI Core can't load the license.", LicenseError.ERROR_LOAD_LICENSE);
      license.LicenseStatus = LicenseStatus.Valid;
      return (ILicense) license;
    }

    public static ILicense LoadLicense(
      LicenseUserIdentity identity,
      byte[] serial,
      string productFile,
      string buildFile = null,
      string contentFile = null)
    {
      return License.LoadCfgLicense(identity, LicenseHelpers.Trim(serial), productFile, buildFile, contentFile);
    }

    private static ILicense LoadCfgLicense(
      LicenseUserIdentity identity,
      byte[] serial,
      string productFile,
      string buildFile = null,
      string contentFile = null)
    {
      Assembly callingAssembly = Assembly.GetCallingAssembly();
      bool isValid = License.Authenticate(callingAssembly, identity);
      if (!isValid && !License.IsDebug())
        throw new LicenseExeception("Authentication Error: " + callingAssembly.ToString(), LicenseError.ERROR_AUTHENTICATION);
      // Rejects non-CFG content so INI data goes to the INI overloads.
      if (LicenseHelpers.GetLicenseType(productFile) != LicenseType.LicenseCFG)
        throw new LicenseExeception("This entry point is for CFG file. Use LoadLicense(..., string licenseIniFile, Mode mode) or LoadLicense(..., byte[] licenseFile, Mode mode) instead.", LicenseError.ERROR_LICENSE_TYPE);
      License license = new License(new LicenseClient());
      license.userIdentity = new FormattedUserIdentity(identity);
      license.arrSerial = LicenseHelpers.GetASCIISerialString(serial);
      // Uses the same convention as the byte path, where true means failure. Status, type and
      // authentication level are set only after this call succeeds.
      if (license.Core.ValidateLicense(license.arrSerial, productFile, buildFile, contentFile))
        throw new LicenseExeception("CLI Core can't load the license.", LicenseError.ERROR_LOAD_LICENSE);
      license.AuthenticationStatus = isValid ? AuthenticationStatus.Granted : AuthenticationStatus.GrantedDevelopmentAccess;
      license.LicenseType = LicenseType.LicenseCFG;
      license.LicenseStatus = LicenseStatus.Valid;
      return (ILicense) license;
    }

    public void Dispose()
    {
      // Only clears the core reference. Getters that call Core need it set, so read properties
      // before disposing.
      if (this.Core == null)
        return;
      this.Core = (LicenseClient) null;
    }

    /// <summary>
    /// Reads product name and market from one license file, without authenticating the caller. The
    /// detected file type picks the path: CFG through the core, INI through LicenseFile. Any
    /// exception, or any other type, gives null.
    /// </summary>
    public static Dictionary<string, string> GetProperty(byte[] serial, string fileName)
    {
      try
      {
        LicenseType licenseType = LicenseHelpers.GetLicenseType(fileName);
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        if (licenseType == LicenseType.LicenseCFG)
        {
          License license = new License(new LicenseClient());
          // The result of ValidateLicense is not checked, so the getters run regardless. Any
          // exception they throw falls to the catch below.
          license.Core.ValidateLicense(LicenseHelpers.GetASCIISerialString(serial), fileName, string.Empty, string.Empty);
          dictionary.Add("बਵ<贚", license.ProductName);
          dictionary.Add("患ࢮ簰", license.Market);
          return dictionary;
        }
        if (licenseType == LicenseType.LicenseINI)
        {
          // The INI path builds a LicenseFile with the authentication flag false, and it ignores
          // the load status before reading the fields.
          LicenseFile licenseData = new LicenseFile("ini", serial, false);
          licenseData.LoadFromIniText(fileName);
          dictionary.Add("䰦孨Ē῵", licenseData.ProductName);
          dictionary.Add("Ψ䀱\x03ầά", licenseData.Market);
          return dictionary;
        }
      }
      catch
      {
      }
      return (Dictionary<string, string>) null;
    }
  }
}
