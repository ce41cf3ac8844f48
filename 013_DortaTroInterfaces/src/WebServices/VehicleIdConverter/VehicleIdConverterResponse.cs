using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.VehicleIdConverter
{
    /// <summary>
    /// Vehicle id conversion returned by the converter service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class VehicleIdConverterResponse : BaseResponse
    {
    }
}
