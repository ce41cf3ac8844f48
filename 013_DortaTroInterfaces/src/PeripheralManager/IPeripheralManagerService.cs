/*
 * Reports devices arriving and leaving, holds a read-write firmware-upgrade flag, returns the
 * device for a category, and lets callers raise ConnectToScanModule on demand.
 */
using System;

namespace DortaTro.Interfaces.PeripheralManager
{
    public interface IPeripheralManagerService
    {
        event EventHandler<ConnectionNotificationEventArgs> NewDeviceArrived;
        event EventHandler<ConnectionNotificationEventArgs> DeviceRemoved;
        event EventHandler ConnectToScanModule;

        bool FirmwareUpgradeRequired { get; set; }

        IPeripheralDevice GetPeripheralDevice(PeripheralCategory peripheralCategory);

        void FireConnectToScanModuleEvent();
    }
}
