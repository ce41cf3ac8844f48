using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
    #region Smart Jobs Reference Map Detail Response
    /// <summary>
    /// Detail object that holds information about the ReferenceMap
    /// </summary>
    [Serializable]
    public class Detail
    {
        #region Properties

        /// <summary>
        /// Name of the Reference Map
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Unique ID of the Reference Map
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Terms for the Bulletins query associated with this Reference Map
        /// </summary>
        [XmlElement("bulletinsTerms")]
        public Terms BulletinTerms { get; set; }

        /// <summary>
        /// Terms for the Common Procedures query associated with this Reference Map
        /// </summary>
        [XmlElement("commonProceduresTerms")]
        public Terms CommonProceduresTerms { get; set; }

        /// <summary>
        /// Terms for the Service Information query associated with this Reference Map
        /// </summary>
        [XmlElement("serviceInformationTerms")]
        public Terms ServiceInformationTerms { get; set; }

        /// <summary>
        /// Functional Tests associated with this Referece Map
        /// </summary>
        [XmlArray("functionalTests"), XmlArrayItem("functionalTest", IsNullable = false)]
        public FunctionalTest[] FunctionalTests { get; set; }
        
        #endregion Properties
    }
    #endregion Smart Jobs Reference Map Detail Response
}
