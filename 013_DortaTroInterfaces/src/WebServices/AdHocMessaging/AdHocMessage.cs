/*
 * XML-mapped message with an id element and a body that is kept as a raw XmlElement node instead
 * of being mapped to typed fields.
 */
using System.Xml;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.AdHocMessaging
{
    public class AdHocMessage
    {
        #region Properties

        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("body")]
        public XmlElement Body { get; set; }

        #endregion Properties
    }
}
