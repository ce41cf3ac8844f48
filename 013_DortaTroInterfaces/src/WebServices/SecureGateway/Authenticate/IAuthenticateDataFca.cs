/*
 * Authentication data holding an ID token, its ExpiresIn value and a refresh token, with equality
 * support.
 */
using System;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Authenticate
{
    public interface IAuthenticateDataFca : IEquatable<IAuthenticateDataFca>
    {
        string IdToken { get; }
        int ExpiresIn { get; }
        string RefreshToken { get; }
    }
}
