/*
 * Read-only answer a device update check hands back, carried to callers as
 * CheckUpdatesCompleteEventArgs.UpdateEx and ApplyUpdateCompleteEventArgs.UpdateEx. It holds flags
 * for what the device needs, the updates to fetch, licence bytes, texts for the user and an Error.
 */
using System;

namespace TALTANOR.Update.Interface
{
    /// <summary>
    /// The server's answer to a device update check.
    /// </summary>
    public interface IUpdateEx
    {
        bool OUSUpgrade { get; }
        bool OUSUpgradeError { get; }
        bool OnlyDisplayUserMessage { get; }
        string DeviceDrive { get; }
        bool RequireFullUpgrade { get; }
        bool RequireServiceUpgrade { get; }
        bool SerialInternalMatchExternal { get; }
        /// <summary>
        /// Each of these updates is a full IUpdate with its own file, size and PayloadType.
        /// </summary>
        IUpdate FullUpdate { get; }
        IUpdate ServiceUpdate { get; }
        IUserInfo UserInfo { get; }
        Exception Error { get; }
        string SRUrl { get; }
        string DidStartWith { get; }
        bool RequireRegistration { get; }
        string ServerMessage { get; }
        bool RequireLicenseUpdate { get; }
        byte[] License { get; }
        string LicenseFileName { get; }
        byte[] BundleToken { get; }
        bool Continue { get; }
        bool Stop { get; }
        string SubscriptionStatus { get; }
        bool ShowMessage { get; }
        bool DeviceHasEnoughFreeSpace { get; }
        string DeviceFreeSpaceThresholdGB { get; }
        /// <summary>
        /// Nullable, so a reader must handle null as a third case beside true and false.
        /// </summary>
        bool? IsNag { get; }
    }
}
