/*
 * A single-method contract for cancelling a pending request.
 */
namespace DortaTro.Interfaces.WebServices.Common
{
    public interface ICancelRequest
    {
        void CancelRequest();
    }
}
