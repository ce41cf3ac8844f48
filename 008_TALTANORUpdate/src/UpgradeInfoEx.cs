using TALTANOR.Update.Interface;

namespace TALTANOR.Update
{
    using Dortatro.Diagnostics.Products.CLI;
    using TALTANOR.Common;
    using System;

    /// <summary>
    /// Holds the result of an update check.
    /// </summary>
    public class UpgradeInfoEx : IUpdateEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeInfoEx" /> class.
        /// </summary>
        public UpgradeInfoEx()
        {
            // Strings start empty rather than null, so callers can test or concatenate them
            // without a null check.
            this.SRUrl = string.Empty;
            this.DidStartWith = string.Empty;
            this.ServerMessage = string.Empty;
            this.SubscriptionStatus = string.Empty;
            // CustomerInfo starts as an empty instance because UserInfo returns it directly, so
            // UserInfo is never null unless a caller sets CustomerInfo to null.
            this.CustomerInfo = new CustomerData();
            this.OUSUpgrade = false;
            this.OUSUpgradeError = false;
            this.OnlyDisplayUserMessage = false;
        }

        /// <summary>
        /// The full update.
        /// </summary>
        private IUpdate fullUpdate;

        /// <summary>
        /// The bundle token.
        /// </summary>
        private byte[] bundleToken;

        #region IUpdateEx Members

        public bool OUSUpgrade { get; set; }

        public bool OUSUpgradeError { get; set; }

        public bool OnlyDisplayUserMessage { get; set; }

        /// <summary>
        /// Gets or sets the device drive.
        /// </summary>
        /// <value>The device drive.</value>
        public string DeviceDrive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [require full upgrade].
        /// </summary>
        /// <value><c>true</c> if [require full upgrade]; otherwise, <c>false</c>.</value>
        public bool RequireFullUpgrade { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [require service upgrade].
        /// </summary>
        /// <value><c>true</c> if [require service upgrade]; otherwise, <c>false</c>.</value>
        public bool RequireServiceUpgrade { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether true if serial numbers in internal db match the external source.
        /// </summary>
        /// <value><c>true</c> if the serial numbers match; otherwise, <c>false</c>.</value>
        public bool SerialInternalMatchExternal { get; set; }

        /// <summary>
        /// Gets or sets the upgrade info.
        /// </summary>
        /// <value>The upgrade info.</value>
        public UpgradeData UpgradeInfo { get; set; }

        /// <summary>
        /// Gets or sets the customer info.
        /// </summary>
        /// <value>The customer info.</value>
        public CustomerData CustomerInfo { get; set; }

        /// <summary>
        /// Gets or sets the full update.
        /// </summary>
        /// <value>The full update.</value>
        public IUpdate FullUpdate
        {
            get
            {
                // The descriptor is built on first read and cached. Later changes to UpgradeInfo,
                // OUSUpgrade or BundleToken are not picked up unless null is assigned to reset it.
                if (null == this.fullUpdate)
                {
                    // This can return null when the build fails, in which case every later read
                    // tries the build again.
                    this.fullUpdate = this.CreateIUpdateFromUpgradeData();
                }

                return this.fullUpdate;
            }

            set
            {
                this.fullUpdate = value;
            }
        }

        /// <summary>
        /// Gets or sets the service update.
        /// </summary>
        /// <value>The service update.</value>
        public IUpdate ServiceUpdate { get; set; }

        /// <summary>
        /// Gets the UserInfo property.
        /// </summary>
        /// <value>The user info.</value>
        public IUserInfo UserInfo
        {
            get { return this.CustomerInfo; }
        }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>The error.</value>
        public Exception Error { get; set; }

        /// <summary>
        /// Gets or sets the SR url.
        /// </summary>
        /// <value>The SR url.</value>
        public string SRUrl { get; set; }


        /// <summary>
        /// Gets or sets the did start with.
        /// </summary>
        /// <value>The did start with.</value>
        public string DidStartWith { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [require registration].
        /// </summary>
        /// <value><c>true</c> if [require registration]; otherwise, <c>false</c>.</value>
        public bool RequireRegistration { get; set; }


        /// <summary>
        /// Gets or sets the server message.
        /// </summary>
        /// <value>The server message.</value>
        public string ServerMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to [require license update]
        /// </summary>
        /// <value><c>true</c> if [require license update]; otherwise, <c>false</c>.</value>
        public bool RequireLicenseUpdate { get; set; }

        public byte[] License { get; set; }

        public string LicenseFileName { get; set; }

        public byte[] BundleToken
        {
            get
            {
                return this.bundleToken;
            }

            set
            {
                // Null is accepted as meaning "no token". Any other length, for example 32 bytes,
                // throws, so a stored token is always exactly 64 bytes.
                if (null != value
                    && 64 != value.Length)
                {
                    throw new ArgumentOutOfRangeException("Bundle Token must be 64 byte value");
                }

                this.bundleToken = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [continue].
        /// </summary>
        /// <value><c>true</c> if [continue]; otherwise, <c>false</c>.</value>
        public bool Continue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [stop].
        /// </summary>
        /// <value><c>true</c> if [stop]; otherwise, <c>false</c>.</value>
        public bool Stop { get; set; }

        /// <summary>
        /// Gets or sets the subscription status.
        /// </summary>
        /// <value>The subscription status.</value>
        public string SubscriptionStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to [display message].
        /// </summary>
        /// <value><c>true</c> if [display message]; otherwise, <c>false</c>.</value>
        public bool ShowMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether device has enough free space.
        /// </summary>
        /// <value><c>true</c> if [has free space]; otherwise, <c>false</c>.</value>
        public bool DeviceHasEnoughFreeSpace { get; set; }

        /// <summary>
        /// Gets or sets a value that dictates the amount of required local free disk space.
        /// </summary>
        /// <value>The free space threshold in GB.</value>
        public string DeviceFreeSpaceThresholdGB { get; set; }

        /// <summary>
        /// Gets or sets whether the current device is expected to use nag.
        /// </summary>
        /// <value><c>true</c>, <c>null</c>, or <c>false</c> indicating what the current device is expected to use.</value>
        public bool? IsNag { get; set; }

        #endregion

        /// <summary>
        /// Creates the IUpdate from upgrade data.
        /// </summary>
        /// <returns>An IUpdate Interface.</returns>
        private IUpdate CreateIUpdateFromUpgradeData()
        {
            // Any failure here is swallowed and yields null. That includes UpgradeInfo being null,
            // an invalid DownloadURL, or no version being found. Callers of FullUpdate must handle
            // null.
            try
            {
                IUpdate update = new Update();
                update.DID = this.UpgradeInfo.VersionInfo;
                update.Type = LicenseHelpers.GetPlatform(update.DID);
                update.Uri = new Uri(this.UpgradeInfo.DownloadURL);
                // The extracted version is preferred, and the plain DID version is only a
                // fallback. If both are null, ver.Major throws and the result is null.
                Version ver = LicenseHelpers.GetExtractedDIDVersion(update.DID);
                if (ver == null)
                {
                    ver = LicenseHelpers.GetDIDVersion(update.DID);
                }
                update.Version = new Version(ver.Major, ver.Minor, ver.Build, 0);
                update.Description = this.UpgradeInfo.Description;
                update.CountryCode = LicenseHelpers.GetMarket(this.UpgradeInfo.VersionInfo);
                update.Filename = this.UpgradeInfo.FileName;
                update.Size = this.UpgradeInfo.FileSize;
                // OUSUpgrade must be set before FullUpdate is first read, because the payload type
                // is fixed when the descriptor is cached.
                update.PayloadType = OUSUpgrade ? PayloadType.OUS_Reimage : PayloadType.TALTANOR_Reimage;
                // This shares the same array reference as BundleToken rather than a copy.
                update.BundleToken = this.BundleToken;
                return update;
            }
            catch
            {
            }

            return null;
        }
    }
}
