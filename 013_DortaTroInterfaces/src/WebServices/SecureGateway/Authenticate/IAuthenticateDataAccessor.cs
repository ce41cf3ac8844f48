/*
 * RequestAuthenticateData takes device link data and a VIN and reports its outcome through
 * AuthenticateDataReceived or ActionFailed; CancelRequest stops a pending request.
 */
using DortaTro.Interfaces.WebServices.SecureGateway.DeviceLink;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Authenticate
{
    public interface IAuthenticateDataAccessor<TAuthenticateData>
    {
        event EventHandler<DataEventArgs<TAuthenticateData>> AuthenticateDataReceived;
        event EventHandler<DataEventArgs<IRequestFailureInfo>> ActionFailed;
        void RequestAuthenticateData(IDeviceLinkData deviceLinkData, string vin);
        void CancelRequest();
    }
}
