using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.OilSpecReset
{
    /// <summary>
    /// The oil spec qualifier asked for the vehicle, with the values it may take.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class VehicleQualifierResponse : BaseResponse
    {
        public string M1VehicleId { get; set; }

        public string Qualifier { get; set; }

        public ResponseOption[] Options { get; set; }

        public ResponseQualifiers Qualifiers { get; set; }

        /// <summary>
        /// One value the qualifier may take.
        /// </summary>
        [Serializable]
        public class ResponseOption
        {
            public string Value { get; set; }
        }

        /// <summary>
        /// The qualifiers known for the vehicle so far.
        /// </summary>
        [Serializable]
        public class ResponseQualifiers
        {
        }
    }
}
