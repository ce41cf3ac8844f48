using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.RealFixesMenu
{
    /// <summary>
    /// Real fixes menu returned by the lookup service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class RealFixesMenuResponse : BaseResponse
    {
    }
}
