using DortaTro.Interfaces.WebServices.Common;
using DortaTro.Interfaces.WebServices.Som1ContentLookup;
using System;

namespace DortaTro.Interfaces.WebServices.OilSpecReset
{
    /// <summary>
    /// Service used to acquire Oil Spec Data.
    /// </summary>
    public interface IOilSpecResetFluidCapacityLookupService : ILookupService
    {
        /// <summary>
        /// Exactly one of these three events closes each content request.
        /// </summary>
        event EventHandler<ContentReceivedEventArgs> ContentReceived;
        event EventHandler NoContentAvailable;
        /// <summary>
        /// Raised when the vehicle needs further qualifiers before fluid capacities can be given.
        /// </summary>
        event EventHandler<MissingQualifiersEventArgs> MissingQualifiers;

        /// <summary>
        /// Initiates Content acquisition.  ContentReceived, NoContentAvailable, or MissingQualifiers event will be published upon completion (including cancel).
        /// </summary>
        void GetFluidCapacityContent(string mitchel1VehicleId);
    }
}
