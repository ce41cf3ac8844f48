/*
 * Sign request data: challenge text plus the initiation info, comparable through IEquatable.
 */
using System;

namespace DortaTro.Interfaces.ScannerBridge.SecureGateway
{
    public interface ISignInfo : IEquatable<ISignInfo>
    {
        string ChallengeData { get; }

        IInitiateInfo InitiateInfo { get; }
    }
}
