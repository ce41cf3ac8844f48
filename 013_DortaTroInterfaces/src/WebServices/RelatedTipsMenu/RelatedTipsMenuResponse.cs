using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.RelatedTipsMenu
{
    /// <summary>
    /// Related tips menu returned by the lookup service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class RelatedTipsMenuResponse : BaseResponse
    {
    }
}
