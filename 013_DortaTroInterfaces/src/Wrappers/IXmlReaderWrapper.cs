using System;
using System.Runtime;
using System.Xml;

namespace DortaTro.Interfaces.Wrappers
{
    /// <summary>
    /// Creates reader wrappers from a stream wrapper or from a URI.
    /// </summary>
    public interface IXmlReaderFactory
    {
        IXmlTextReaderWrapper CreateXmlTextReader(IStreamWrapper streamWrapper);

	    /// <summary>
	    /// Factory method for creating instances of XmlReader.
	    /// </summary>
	    /// <param name="inputUri">The URI for the file containing the XML data.</param>
	    /// <returns></returns>
     	[TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
		IXmlReaderWrapper CreateXmlReader(string inputUri);
    }

    /// <summary>
    /// Disposable; disposing it releases the underlying reader.
    /// </summary>
    public interface IXmlReaderWrapper : IDisposable
    {
	    XmlReader XmlReader { get; }
    }
}
