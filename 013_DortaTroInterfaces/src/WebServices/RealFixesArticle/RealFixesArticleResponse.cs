using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.RealFixesArticle
{
    /// <summary>
    /// Real fixes article returned by the lookup service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class RealFixesArticleResponse : BaseResponse
    {
    }
}
