using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.RelatedTipArticle
{
    /// <summary>
    /// Related tip article returned by the lookup service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class RelatedTipArticleResponse : BaseResponse
    {
    }
}
