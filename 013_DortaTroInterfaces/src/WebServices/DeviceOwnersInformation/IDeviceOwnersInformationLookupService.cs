/*
 * Looks up device owner information by serial number and delivers the response through
 * ContentReceived alongside the common lookup events.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.DeviceOwnersInformation
{
    public interface IDeviceOwnersInformationLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<DeviceOwnersInformationResponse>> ContentReceived;
        void GetDeviceOwnersInformation(string serialNumber);
    }
}
