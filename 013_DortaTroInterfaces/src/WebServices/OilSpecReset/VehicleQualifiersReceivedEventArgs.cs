/*
 * Event arguments built from a VehicleQualifierResponse. They copy its vehicle id, qualifier and
 * qualifiers, and reduce its options to their values.
 */
using DortaTro.Interfaces.WebServices.OilSpecReset;
using System;
using System.Linq;

namespace DortaTro.Interfaces.WebServices.OilSpecReset
{
    public class VehicleQualifiersReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// The result must not be null. Null Options gives null Values; otherwise Values holds each
        /// option's Value in the original order.
        /// </summary>
        public VehicleQualifiersReceivedEventArgs(VehicleQualifierResponse result)
        {
            this.M1VehicleId = result.M1VehicleId;
            Qualifier = result.Qualifier;
            Values = result.Options == null ? null : result.Options.Select(v => v.Value).ToArray();
            Qualifiers = result.Qualifiers;
        }

        public string Qualifier { get; private set; }
        public string[] Values { get; private set; }
        public string M1VehicleId { get; private set; }
        public VehicleQualifierResponse.ResponseQualifiers Qualifiers { get; set; }
    }
}
