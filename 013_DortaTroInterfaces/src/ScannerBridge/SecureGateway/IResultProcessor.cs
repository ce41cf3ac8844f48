/*
 * Turns a SecureGateway data status, the success, failure and no-internet values and an optional
 * error code into one int.
 */
using DortaTro.Interfaces.WebServices.SecureGateway;

namespace DortaTro.Interfaces.ScannerBridge.SecureGateway
{
    public interface IResultProcessor
    {
        int Process(SecureGatewayDataStatus status,
                     int success,
                     int failure,
                     int noInternet,
                     int? errorCode);
    }
}
