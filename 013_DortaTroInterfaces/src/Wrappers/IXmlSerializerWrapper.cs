/*
 * Serializes an object to a wrapped XmlWriter and deserializes from a wrapped XmlTextReader or
 * XmlReader; the TargetedPatchingOptOut attributes are only NGen inlining hints and change no
 * behaviour.
 */
using System.Runtime;

namespace DortaTro.Interfaces.Wrappers
{
    public interface IXmlSerializerWrapper
    {
     	[TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
		void Serialize(IXmlWriterWrapper xmlWriterWrapper, object o);
        
     	[TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
   		object Deserialize(IXmlTextReaderWrapper xmlReaderWrapper);

     	[TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
     	object Deserialize(IXmlReaderWrapper xmlReaderWrapper);
    }
}
