using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.RelatedTipGraphic
{
    /// <summary>
    /// Related tip graphic returned by the lookup service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class RelatedTipGraphicResponse : BaseResponse
    {
    }
}
