/*
 * Pairs a call status with a success response and an error response; the out parameter lets a
 * result of a derived type serve as one of its base type.
 */
namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    public interface ISecureGatewayResult<out TSuccessResponse>
    {
        SecureGatewayDataStatus Status { get; }
        TSuccessResponse SuccessResponse { get; }
        AuthLinkErrorResponseJson ErrorResponse { get; }
    }
    public enum SecureGatewayDataStatus
    {
        Success,
        InProgress,
        DataError,
        NetworkUnavailable,
        Timeout,
        CancelledBySubsequentCall,
        NoDataAvailable
    }
}
