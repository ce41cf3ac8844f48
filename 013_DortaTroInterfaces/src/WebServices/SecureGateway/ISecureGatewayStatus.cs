using System.ComponentModel;
using DortaTro.Interfaces.WebServices.SecureGateway;


namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    /// <summary>
    /// Inherits change notification so views bound to these flags refresh when gateway or unlock
    /// state changes.
    /// </summary>
    public interface ISecureGatewayStatus: INotifyPropertyChanged
    {
        /// <summary>
        ///     Property specifying whether this device is the SecureGateway device
        /// </summary>
        bool IsSecureGateway { get; }

        /// <summary>
        ///     Property specifying whether this device is unlocked or not.
        /// </summary>
        bool IsUnlocked { get; }
    }
}
