/*
 * RequestSignData takes sign info, device link data and the authenticate and initiate data from
 * earlier steps; the result arrives through SignDataReceived or ActionFailed, and CancelRequest
 * stops a pending request.
 */
using DortaTro.Interfaces.ScannerBridge.SecureGateway;
using DortaTro.Interfaces.WebServices.SecureGateway.DeviceLink;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Sign
{
    public interface ISignDataAccessor<in TAuthenticateData, in TInitiateData, TSignData>
    {
        event EventHandler<DataEventArgs<TSignData>> SignDataReceived;
        event EventHandler<DataEventArgs<IRequestFailureInfo>> ActionFailed;
        void RequestSignData(ISignInfo signInfo, IDeviceLinkData deviceLinkData, TAuthenticateData authenticateData, TInitiateData initiateData);
        void CancelRequest();
    }
}
