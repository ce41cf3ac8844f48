/*
 * Asynchronously fetches portal target link data for the given secure gateway info, wrapped in a
 * secure gateway result.
 */
using System.Threading.Tasks;
using DortaTro.Interfaces.ScannerBridge.SecureGateway;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    public interface ISecureGatewayFacade
    {
        Task<ISecureGatewayResult<PortalTargetResponse>> GetPortalTargetLinkDataAsync(
            ISecureGatewayInfo info);
    }
}
