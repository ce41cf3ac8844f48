/*
 * A result handle carrying a status and the expiration data, with ResultReady signalling
 * completion.
 */
using System;

namespace DortaTro.Interfaces.WebServices.DeviceExpiration
{
    public interface IDeviceExpirationDataResult
    {

        event EventHandler ResultReady;

        DeviceExpirationDataStatus Status { get; }

        IDeviceExpirationData DeviceExpirationData { get; }

    }
}
