/*
 * Exposes an error string and a return ticket from a secure gateway response.
 */
using Dortatro.WebServices.Interfaces.Common;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    public interface IDataFiat
    {
        string Error { get; }
        string ReturnTicket { get; }
    }
}
