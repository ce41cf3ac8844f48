/*
 * Handles a reprogramming request given with its reprogramming object and event data, or checks
 * for requests left unhandled.
 */
namespace DortaTro.Interfaces.PeripheralManager
{
    public interface IPeripheralReprogrammingRequestHandler
    {
        void CheckForUnhandledReprogrammingRequests();

        void HandleReprogrammingRequest(IPeripheralReprogramming reprogramming, PeripheralReprogrammingRequestEventArgs requestEventArgs);
    }
}
