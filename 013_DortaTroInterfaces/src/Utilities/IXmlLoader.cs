/*
 * Loads an XML file from a URI string into an XDocument.
 */
using System.Xml.Linq;

namespace DortaTro.Interfaces.Utilities
{
	public interface IXmlLoader
	{
		XDocument LoadFile(string uri);
	}
}
