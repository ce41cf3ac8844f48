using System.Linq;

namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// Codeview Cpp errors from all core Ctm tasks. To be moved to a C# NetworkConnection interface
    /// </summary>
    public enum CodeViewCppError
    {
        /// <summary>
        /// NoError is 0, so a default value means no error.
        /// </summary>
        NoError,
        NoWifi,
        Expired,
        DeviceRegisteredNotAuthorized,
        DeviceNotRegistered,
        InvalidVehicleAttributes,
        BundleVersionMismatch,
        RequestFailed,
        Timeout,
        GenericError,
    };

    /// <summary>
    /// Codeview Data error from core Ctm requests. To be moved to a C# NetworkConnection interface
    /// </summary>
    public enum CodeViewScannerDataError
    {
        /// <summary>
        /// DataError is 0, so a default or unset value reads as an error, not as NoError (2).
        /// </summary>
        DataError,
        /// <summary>
        /// Working means the request is still running.
        /// </summary>
        Working,
        NoError,
        NoSmartDataAvailable,
        NetworkUnavailable,
        BundleVersionMismatch,
        OAuthIssue,
        OAuthOtherIssue,
        Timeout,
    };
}
