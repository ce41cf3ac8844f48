/*
 * Maps a device owner information response whose root element carries its own name and XML
 * namespace, so deserialization accepts only documents with that exact root. The remaining
 * properties are plain strings read from snake_case child elements.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.DeviceOwnersInformation
{
    [Serializable, XmlRoot("device_owner_information_read_response_v1", Namespace = "http://auth.renrizo.com/businessobjects/device/v1")]
    public class DeviceOwnersInformationResponse : BaseResponse
    {
        #region Properties

        [XmlElement("admin_synch_id")]
        public string AdminSynchId { get; set; }

        [XmlElement("admin_synch_type_id")]
        public string AdminSynchTypeId { get; set; }

        [XmlElement("element_type")]
        public string ElementType { get; set; }

        [XmlElement("element_type_id")]
        public string ElementTypeId { get; set; }

        [XmlElement("first_name")]
        public string FirstName { get; set; }

        [XmlElement("last_name")]
        public string LastName { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        #endregion Properties
    }
}
