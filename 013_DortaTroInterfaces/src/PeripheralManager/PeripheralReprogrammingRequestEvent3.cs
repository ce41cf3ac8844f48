/*
 * Handler type for reprogramming requests; the peripheral is passed as object.
 */
namespace DortaTro.Interfaces.PeripheralManager
{
    public delegate void PeripheralReprogrammingRequestEvent3(object peripheral, PeripheralReprogrammingRequestEventArgs3 eventArgs);
}
