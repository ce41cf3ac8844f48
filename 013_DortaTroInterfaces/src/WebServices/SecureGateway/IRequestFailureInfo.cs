/*
 * Describes a failed request: the gateway status, an optional numeric status code, and a message.
 */
namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    public interface IRequestFailureInfo
    {
        SecureGatewayDataStatus Status { get; }
        int? StatusCode { get; }
        string Message { get; }
    }
}
