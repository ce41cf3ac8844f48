using System;
using System.Runtime;
using System.Xml;

namespace DortaTro.Interfaces.Wrappers
{
	/// <summary>
	/// Creates a writer wrapper that targets a named output file.
	/// </summary>
	public interface IXmlWriterFactory
	{
		/// <summary>
		/// Creates a wrapped XmlWriter for the given output file.
		/// </summary>
		/// <param name="outputFileName"></param>
		/// <returns></returns>
     	[TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
		IXmlWriterWrapper Create(string outputFileName);
	}

	/// <summary>
	/// Disposable; disposing it releases the underlying writer.
	/// </summary>
	public interface IXmlWriterWrapper : IDisposable
    {
	    XmlWriter XmlWriter { get; }
    }
}
