/*
 * RequestLogoutData takes initiate info, device link data and the authenticate and sign data from
 * earlier steps, then raises the payload-free LogoutDataReceived or ActionFailed; CancelRequest
 * stops it.
 */
using DortaTro.Interfaces.ScannerBridge.SecureGateway;
using DortaTro.Interfaces.WebServices.SecureGateway.DeviceLink;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Logout
{
    public interface ILogoutDataAccessor<in TAuthenticateData, in TSignData>
    {
        event EventHandler LogoutDataReceived;
        event EventHandler<DataEventArgs<IRequestFailureInfo>> ActionFailed;
        void RequestLogoutData(IInitiateInfo initiateInfo, IDeviceLinkData deviceLinkData, TAuthenticateData authenticateData, TSignData signData);
        void CancelRequest();
    }
}
