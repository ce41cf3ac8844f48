/*
 * RequestInitiateData needs device link data and authenticate data, so those requests must
 * complete first; the outcome comes back through InitiateDataReceived or ActionFailed, and
 * CancelRequest stops a pending request.
 */
using DortaTro.Interfaces.ScannerBridge.SecureGateway;
using DortaTro.Interfaces.WebServices.SecureGateway.DeviceLink;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Initiate
{
    public interface IInitiateDataAccessor<in TAuthenticateData, TInitiateData>
    {
        event EventHandler<DataEventArgs<TInitiateData>> InitiateDataReceived; event EventHandler<DataEventArgs<IRequestFailureInfo>> ActionFailed;
        void RequestInitiateData(IInitiateInfo initiateInfo, IDeviceLinkData deviceLinkData, TAuthenticateData authenticateData);
        void CancelRequest();
    }
}
