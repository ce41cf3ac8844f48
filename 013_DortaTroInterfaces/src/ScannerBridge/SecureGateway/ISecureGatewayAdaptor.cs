/*
 * Bridges secure gateway requests between the scanner side and the rest of the application. Each
 * request kind raises its own event, carrying authenticate, initiate, sign, logout or security
 * seed data. Each kind also has a matching Complete method that takes a status, an optional error
 * code and a response string. The sign and logout events share the ISignInfo payload, so handlers
 * tell them apart by which event fired.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;
using DortaTro.Interfaces.WebServices.SecureGateway;

namespace DortaTro.Interfaces.ScannerBridge.SecureGateway
{
    public interface ISecureGatewayAdaptor 
    {
        event EventHandler<DataEventArgs<IAuthenticateInfo>> AuthenticateInfoAvailable;

        event EventHandler<DataEventArgs<IInitiateInfo>> InitiateInfoAvailable;

        event EventHandler<DataEventArgs<ISignInfo>> SignInfoAvailable;

        event EventHandler<DataEventArgs<ISignInfo>> LogoutInfoAvailable;

        event EventHandler<DataEventArgs<ISecureGatewayInfo>> SecuritySeedAvailable;
    
        void SetupEventSinkHandlers(ref VCSMainEventStructure eventStructure);

        /// <param name="errorCode">Scanner expects an int, but Scanner callback has a C++ signed char</param>
        void CompleteAuthentication(SecureGatewayDataStatus errorStatus, int? errorCode, string response);

        void CompleteInitiateAuthorization(SecureGatewayDataStatus status, int? errorCode, string response);

        void CompleteSignAuthorization(SecureGatewayDataStatus status, int? errorCode, string response);

        void CompleteLogoutAuthentication(SecureGatewayDataStatus status, int? errorCode, string response);

        void CompleteSecurity(SecureGatewayDataStatus status, int? errorCode, string response);
    }
}
