/*
 * Fetches device link data two ways: RequestDeviceLinkData reports through DeviceLinkDataReceived
 * or ActionFailed, while GetDeviceLinkDataAsync returns a task of a status-bearing result;
 * CancelRequest stops a pending request.
 */
using System;
using System.Threading.Tasks;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SecureGateway.DeviceLink
{
    public interface IDeviceLinkDataAccessor
    {
        event EventHandler<DataEventArgs<IDeviceLinkData>> DeviceLinkDataReceived;
        event EventHandler<DataEventArgs<IRequestFailureInfo>> ActionFailed;
        void RequestDeviceLinkData(string oemId, string vin, string ownerId, string ownerType);
        Task<ISecureGatewayResult<IDeviceLinkData>> GetDeviceLinkDataAsync(string oemId, string vin);
        void CancelRequest();
    }
}
