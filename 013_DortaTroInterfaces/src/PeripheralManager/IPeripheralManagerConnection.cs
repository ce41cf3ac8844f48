/*
 * Declares the contract for working with peripherals: listing, adding and removing paired devices,
 * starting and cancelling discovery, and reaching per-category reprogramming objects. Results and
 * status changes are reported through four events.
 */
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PeripheralManager
{
    public interface IPeripheralManagerConnection
    {
        event EventHandler<DiscoverPeripheralsCompletedEventArgs> DiscoverPeripheralsCompleted;
        event EventHandler<PairDeviceCompletedEventArgs> PairDeviceCompleted;
        event EventHandler<ConnectionNotificationEventArgs> DeviceStatusChanged;
        event EventHandler<PeripheralReprogrammingRequestEventArgs> PeripheralReprogrammingRequest;

        IList<IPeripheralDevice> GetPairedDeviceList();

        string StartPeripheralDiscovery();

        /// <summary>
        /// Takes a task ID string. StartPeripheralDiscovery, AddPairedDevice and RemovePairedDevice
        /// each return a string.
        /// </summary>
        void CancelPeripheralDiscovery(string taskID);

        string AddPairedDevice(IPeripheralDevice device);

        string RemovePairedDevice(IPeripheralDevice device);

        IPeripheralReprogramming GetPeripheralReprogramming(PeripheralCategory peripheralCategory);

        void RefreshPeripheralReprogrammingCache();

        bool GetAndClearUnhandledReprogrammingRequest(PeripheralCategory peripheralCategory);
    }
}
