/*
 * Authentication data extending IDataFiat with an IsAuthenticated flag, with equality support.
 */
using System;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Authenticate
{
    public interface IAuthenticateDataFiat : IDataFiat, IEquatable<IAuthenticateDataFiat>
    {
        bool IsAuthenticated { get; }
    }
}
