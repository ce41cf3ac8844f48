/*
 * Disposable holder that exposes one XmlTextReader instance.
 */
using System;
using System.Xml;

namespace DortaTro.Interfaces.Wrappers
{
    public interface IXmlTextReaderWrapper : IDisposable
    {
	    XmlTextReader XmlTextReader { get; }
    }
}
