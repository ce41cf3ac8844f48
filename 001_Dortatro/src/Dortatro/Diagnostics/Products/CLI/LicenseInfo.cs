using System;
using System.Collections.Generic;

using System.Threading;


namespace Dortatro.Diagnostics.Products.CLI
{
            /// <summary>
            /// Get the interface which provides that information specific to the CLI
            /// </summary>
            public class LicenseInfo : ILicenseInfo
            {
                /// <summary>
                /// returns the license to be copied
                /// </summary>
                public LicenseInfo(ILicenseInfo license)
                {
                    // Copies each value from the given license, so the new instance reflects the
                    // source only as it was at construction; later changes to the source are not
                    // seen here. A null license throws a NullReferenceException on this first
                    // read.
                    this.ProductName = license.ProductName;
                    this.Build_DID = license.Build_DID;
                    this.Size = license.Size;
                    this.Bundle_DID = license.Bundle_DID;
                    this.IsBundleSaleFree = license.IsBundleSaleFree;
                    this.FTADate = license.FTADate;
                    this.ReleaseVersion = license.ReleaseVersion;
                    this.BuildVersion = license.BuildVersion;
                    this.IsEUROEnabled = license.IsEUROEnabled;
                    this.Language = license.Language;
                    // Only the status and the raw per-key details in PropertyStatus are copied;
                    // SaleStatus, Timeout and PreSaleCustomerMessageTimeout are not assigned here
                    // and keep their defaults (the first enum value and null).
                    this.LicenseStatus = license.LicenseStatus;
                    this.NationalAccountCustomerId = license.NationalAccountCustomerId;
                    this.Market = license.Market;
                    this.Bundle = license.Bundle;
                    this.BundleUpgradeFromVersion = license.BundleUpgradeFromVersion;
                    this.Bundle = license.Bundle;
                    this.DisplayNotPaidInFullMessage = license.DisplayNotPaidInFullMessage;
                    this.DisplaySubsExpiredMessageStatus = license.DisplaySubsExpiredMessageStatus;
                    this.NationalAccountRenewMode = license.NationalAccountRenewMode;
                    // Authentication status can only be set here, through the readonly backing
                    // field, so it is fixed for the life of the object.
                    this._authenticationStatus = license.AuthenticationStatus;
                    this.BundleSaleDate = license.BundleSaleDate;
                    // LicenseType and PropertyStatus have internal setters, so code outside this
                    // assembly can only get these values through this copy.
                    this.LicenseType = license.LicenseType;
                    // The dictionary reference is shared with the source license, not cloned, so
                    // adding or removing entries through either object is visible in both.
                    this.PropertyStatus = license.PropertyStatus;


                }

                /// <summary>
                /// the product name
                /// </summary>
                public string ProductName { get;  set; }

                /// <summary>
                /// license bundle name
                /// </summary>
                public string Bundle { get; private set; }

                /// <summary>
                /// size of the bundle license
                /// </summary>
                public int Size { get; set; }

                /// <summary>
                /// the build area
                /// </summary>
                public string Build_DID { get; set; }

                /// <summary>
                /// the bundle DID
                /// </summary>
                public string Bundle_DID { get; set; }

                /// <summary>
                /// the current app status based on the license
                /// </summary>
                public SaleStatus SaleStatus { get; set; }

                /// <summary>
                /// the date the app must be authenticated again
                /// </summary>
                public DateTime? Timeout { get; set; }

                /// <summary>
                /// the date of the app purchase
                /// </summary>
                public DateTime? BundleSaleDate { get; set; }

                /// <summary>
                /// indicates the app was purchased as free
                /// </summary>
                public bool IsBundleSaleFree { get; set; }

                /// <summary>
                /// first technician activation date of the bundle.
                /// </summary>
                public DateTime? FTADate { get; set; }

                /// <summary>
                /// release version of the app
                /// </summary>
                public Version ReleaseVersion { get; private set; }

                /// <summary>
                /// build version of the app
                /// </summary>
                public Version BuildVersion { get; private set; }

                /// <summary>
                /// the apps language
                /// </summary>
                public string Language { get; set; }

                /// <summary>
                /// indicates the featureset for the application prohibits using the software 
                /// </summary>
                public bool IsEUROEnabled { get; set; }

                /// <summary>
                /// indiecates the overall license status of the App
                /// </summary>
                public LicenseStatus LicenseStatus { get; set; }

                // <summary>
                /// indiecates the overall authentication status of the App
                /// </summary>
                public AuthenticationStatus AuthenticationStatus
                {
                    // No setter exists; the value comes only from the constructor.
                    get { return _authenticationStatus; }
                }
                readonly AuthenticationStatus _authenticationStatus;

                /// <summary>
                /// the national account customer ID that this Device is registered under
                /// </summary>
                public string NationalAccountCustomerId { get; set; }

                /// <summary>
                /// the market the license is associated with or null if no market was selected
                /// </summary>
                public string Market { get; set; }

                /// <summary>
                /// indicates if this device is part of a national account
                /// </summary>
                public bool HasNationalAccount { get { return String.IsNullOrEmpty(this.NationalAccountCustomerId) == false; } }

                /// <summary>
                /// indicates if the app should message the user that this machine has not been fully paid for
                /// </summary>
                public bool DisplayNotPaidInFullMessage { get; set; }

                /// <summary>
                /// True if this tool is set to renew mode which means it may not be activated on a national account.
                /// </summary>
                public bool NationalAccountRenewMode { get; set; }

                /// <summary>
                /// True if and only if the current subscription has ended and this tool should be messaging the user
                /// </summary>
                public bool DisplaySubsExpiredMessageStatus { get; set; }

                /// <summary>
                /// lets the use know if the license is bundle/bundle or subscription
                /// </summary>
                public LicenseType LicenseType { get; internal set; }

                /// <summary>
                /// indicates the most recent bundle version possessed by this diagnostics
                /// </summary>
                public string BundleUpgradeFromVersion { get; set; }

                /// <summary>
                /// the date when we should message the customer that their pre-sale period has expired
                /// </summary>
                public DateTime? PreSaleCustomerMessageTimeout { get; set; }

                /// <summary>
                /// returns true if the activation returned properly UTF8 encoded
                /// </summary>
                public bool IsUTF8Encoded { get { return this._isUTF8Encoded;} }
                /// <summary>
                /// Never assigned in the shown constructor, so IsUTF8Encoded stays false for every
                /// instance built by copying.
                /// </summary>
                readonly bool _isUTF8Encoded;

                /// <summary>
                /// retrieve the associated properties for the license status (pendding, timeout, blocked, error, etc...)
                /// </summary>
                public Dictionary<string, LicenseError> PropertyStatus { get; internal set; }
            }
        
}
