/*
 * Root response whose bulletin entries appear as repeated bulletin elements directly under
 * response, with no wrapping list element.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.BulletinList
{
    [Serializable, XmlRoot("response")]
    public class BulletinListResponse : BaseResponse
    {
        [XmlElement("bulletin", IsNullable = false)]
        public Collection<Bulletin> Bulletins { get; set; }
    }
}
