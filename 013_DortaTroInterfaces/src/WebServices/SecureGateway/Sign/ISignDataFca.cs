/*
 * Sign data holding a challenge response and session ID, with equality support.
 */
using System;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Sign
{
    public interface ISignDataFca : IEquatable<ISignDataFca>
    {
        string ChallengeResponse { get; }
        string SessionId { get; }
    }
}
