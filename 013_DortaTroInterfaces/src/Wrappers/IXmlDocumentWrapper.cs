/*
 * Exposes XmlDocument-style operations: loading and saving by file path, XPath queries for one
 * node or many, creating elements and attributes, and appending a child element.
 */
using System.Xml;

namespace DortaTro.Interfaces.Wrappers
{
    public interface IXmlDocumentWrapper
    {
        XmlElement DocumentElement { get; }

        string OuterXml { get; }

        void Load(string filePath);

        void AppendChild(XmlElement xmlFileInfosElement);

        XmlNode SelectSingleNode(string xPath);

        XmlNodeList SelectNodes(string xPath);

        XmlElement CreateElement(string name);

        XmlAttribute CreateAttribute(string name);

        void Save(string filePath);
    }
}
