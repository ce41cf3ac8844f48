/*
 * Defines the small enums the peripheral contracts share: pairing outcome, communication state,
 * connection type, category, allowed operation and reprogramming progress. Also declares the event
 * data class for a finished pairing, which carries no fields.
 */
namespace DortaTro.Interfaces.PeripheralManager
{
    public enum PairDeviceResult
    {
        Failed,
        Done
    }

    public enum PeripheralCommunicationState
    {
        Communication_Lost,
        Communication_Ok
    }

    public enum PeripheralConnectionType
    {
        USB,
        Bluetooth,
        Unknown
    }

    public enum PeripheralCategory
    {
        Scanner,
        Scope,
        Unknown
    }

    public enum PeripheralOperation
    {
        None,
        RemovePairing
    }

    public enum PeripheralReprogrammingState
    {
        InProgress,
        Done,
        Error
    }

    /// <summary>
    /// Raised when pairing a device has finished.
    /// </summary>
    public class PairDeviceCompletedEventArgs : System.EventArgs
    {
    }
}
