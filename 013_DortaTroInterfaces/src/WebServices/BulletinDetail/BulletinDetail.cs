/*
 * Holds one bulletin and reads and writes it by hand through IXmlSerializable instead of attribute
 * mapping. ReadXml walks the child elements of the bulletin element in any order, fills the
 * matching string property, HTML-decodes the body and skips unknown elements. WriteXml emits the
 * seven fields in a fixed order. Properties whose elements are absent from the input stay null.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net;

namespace DortaTro.Interfaces.WebServices.BulletinDetail
{
    [Serializable, XmlRoot("bulletin")]
    public class BulletinDetail : IXmlSerializable
    {
        #region Properties

        public string Source { get; set; }

        public string BulletinID { get; set; }

        public string Type { get; set; }

        public string Group { get; set; }

        public string Number { get; set; }

        public string Date { get; set; }

        public string Body { get; set; }

        #endregion Properties


        #region Implementation of IXmlSerializable

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // A null reader is ignored and the object is left as it was.
            if (reader != null)
            {
                reader.MoveToContent();
                // An empty bulletin element has no children and no end tag, so it is consumed and
                // every property keeps its current value.
                if (reader.IsEmptyElement)
                {
                    reader.Read();
                    return;
                }
                reader.ReadStartElement();

                // Each case consumes its whole node, so the loop advances on every pass; it stops
                // at the bulletin's own end tag.
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    switch (reader.Name)
                    {
                        case "source":
                            Source = reader.ReadElementString("source");
                            break;

                        case "id":
                            BulletinID = reader.ReadElementString("id");
                            break;

                        case "date":
                            Date = reader.ReadElementString("date");
                            break;

                        case "number":
                            Number = reader.ReadElementString("number");
                            break;

                        case "group":
                            Group = reader.ReadElementString("group");
                            break;

                        case "type":
                            Type = reader.ReadElementString("type");
                            break;

                        case "body":
                            // The body is read as raw inner markup and then entity-decoded, so
                            // &lt;b&gt; becomes <b>.
                            Body = WebUtility.HtmlDecode(reader.ReadInnerXml());
                            break;

                        default:
                            reader.Skip();
                            break;
                    }
                }

                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer != null)
            {
                // Values are written as escaped text, and ReadXml's HtmlDecode of the body turns
                // that text back into the original string.
                writer.WriteElementString("source", Source);
                writer.WriteElementString("id", BulletinID);
                writer.WriteElementString("type", Type);
                writer.WriteElementString("group", Group);
                writer.WriteElementString("number", Number);
                writer.WriteElementString("date", Date);
                writer.WriteElementString("body", Body);
            }
        }

        #endregion
    }
}
