/*
 * Requests device expiration data, raising DeviceExpirationDataReceived with the data or
 * ActionFailed, and can cancel the pending request.
 */
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.DeviceExpiration
{
    public interface IDeviceExpirationDataAccessor
    {
        event EventHandler<DataEventArgs<IDeviceExpirationData>> DeviceExpirationDataReceived;
        event EventHandler ActionFailed;
        void RequestDeviceExpirationData();
        void CancelRequest();
    }
}
