/*
 * Authentication request data: the OEM id and the VIN.
 */
namespace DortaTro.Interfaces.ScannerBridge.SecureGateway
{
    public interface IAuthenticateInfo
    {
        string OemId { get; }

        string Vin { get; }
    }
}
