using System;

namespace Dortatro.WebServices.Interfaces.Common
{
    /// <summary>
    /// Base of the web service responses read with the XmlSerializer.
    /// </summary>
    [Serializable]
    public class BaseResponse
    {
    }
}
