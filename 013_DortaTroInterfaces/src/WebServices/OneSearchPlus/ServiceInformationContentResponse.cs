/*
 * Reads a response element by hand and keeps its content as one HTML-decoded string. ReadXml takes
 * the inner markup of the node at each loop pass and decodes entities, replacing the value every
 * time, so only the last node read is kept. WriteXml writes that string back as a single body
 * element.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Net;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.OneSearchPlus
{
    [Serializable, XmlRoot("response", IsNullable = false)]
    public class ServiceInformationContentResponse : BaseResponse, IXmlSerializable
    {
        #region Properties
        public string ServiceInformationContent { get; set; }

        #endregion Properties

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // The empty flag must be read before ReadStartElement moves past the start tag. An
            // empty response consumes its single tag and leaves the content null; the reader must
            // not be null.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmptyElement)
            {
                return;
            }

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    default:
                        ServiceInformationContent = reader.ReadInnerXml();
                        ServiceInformationContent = WebUtility.HtmlDecode(ServiceInformationContent);
                        break;
                }
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("body", ServiceInformationContent);
        }

        #endregion
    }
}
