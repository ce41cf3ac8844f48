/*
 * One functional test in a reference map detail: category, test name, system and test type, all
 * kept as strings, so testType is not parsed to a number.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
    [Serializable]
    public class FunctionalTest
    {
        #region Properties

        [XmlElement("categoryId")]
        public string CategoryId { get; set; }

        [XmlElement("testName")]
        public string TestName { get; set; }

        [XmlElement("vcsSystem")]
        public string VcsSystem { get; set; }

        [XmlElement("testType")]
        public string TestType { get; set; }

        #endregion Properties
    }
}
