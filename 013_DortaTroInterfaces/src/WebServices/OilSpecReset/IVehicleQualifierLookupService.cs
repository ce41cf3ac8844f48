using DortaTro.Interfaces.WebServices.Common;
using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.WebServices.OilSpecReset
{
    /// <summary>
    /// Service used to acquire the list of Oil Spec Qualifiers applicable for the Vehicle in context.
    /// </summary>
    public interface IVehicleQualifierLookupService : ILookupService
    {
        /// <summary>
        /// Raised only on success; a failure comes through RequestFailed.
        /// </summary>
        event EventHandler<VehicleQualifiersReceivedEventArgs> QualifierValuesReceived;

        /// <summary>
        /// Initiates Qualifiers acquisition.  On successful completion, QualifierValuesReceived event will be published.
        /// </summary>
        /// <param name="m1VehicleId">String representation of the Quarovel 1 Vehicle ID for the Vehicle in context.</param>
        void GetQualifierValues(string m1VehicleId, IEnumerable<KeyValuePair<string, string>> qualifierValues);
    }
}
