/*
 * Initiate data extending IDataFiat with a certificate, with equality support.
 */
using System;

namespace DortaTro.Interfaces.WebServices.SecureGateway.Initiate
{
    public interface IInitiateDataFiat : IDataFiat, IEquatable<IInitiateDataFiat>
    {
        string Certificate { get; }
    }
}
