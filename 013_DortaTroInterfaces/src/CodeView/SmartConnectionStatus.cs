using System.ComponentModel;
using DortaTro.Interfaces.CodeView;

namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// Describes code number indicator status
    /// </summary>
    public enum CodeViewStatus
    {
        /// <summary>
        /// Implicit values are Connected 0, NotConnected 1 and Expired 2. Connected is the default
        /// of an unset field.
        /// </summary>
        Connected,     /// Connected
        /// <summary>
        /// Not connected.
        /// </summary>
        NotConnected,  /// Not connected
        /// <summary>
        /// Expired.
        /// </summary>
        Expired        /// Expired
    };

    /// <summary>
    /// Describes card connection state
    /// </summary>
    public enum CardState
    {
        /// <summary>
        /// Same first three members as CodeViewStatus, so their integers line up: 0, 1 and 2.
        /// </summary>
        Connected,
        NotConnected,
        Expired,
        /// <summary>
        /// Demo (3) has no CodeViewStatus counterpart. Any mapping from CardState must handle it
        /// separately.
        /// </summary>
        Demo
    };

    /// <summary>
    /// Service to manage code scanner connection state
    /// </summary>
    public interface ICodeViewConnectionStatusService : INotifyPropertyChanged
    {
        /// <summary>
        /// The status of the code indicator.
        /// </summary>
        CodeViewStatus Status { get; }

        /// <summary>
        /// Refreshes the status of the system indicator.
        /// </summary>
        void Refresh();
    }
}
