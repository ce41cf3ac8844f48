/*
 * Secure gateway operations: authenticate by OEM id and VIN, initiate with initiate info, and sign
 * or log out with sign info.
 */
using DortaTro.Interfaces.ScannerBridge.SecureGateway;

namespace DortaTro.Interfaces.SecureGateway
{
	public interface ISecureGatewayService
	{
		void Authenticate(string oemId, string vin);
		void Initiate(IInitiateInfo initiateInfo);
		void Sign(ISignInfo signInfo);
		void Logout(ISignInfo signInfo);
	}
}
