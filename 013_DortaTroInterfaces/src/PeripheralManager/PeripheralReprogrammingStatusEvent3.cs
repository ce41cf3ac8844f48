/*
 * Handler type for reprogramming status; the peripheral is passed as object.
 */
namespace DortaTro.Interfaces.PeripheralManager
{
    public delegate void PeripheralReprogrammingStatusEvent3(object peripheral, PeripheralReprogrammingStatusEventArgs eventArgs);
}
