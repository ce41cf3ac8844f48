/*
 * XML mapping for a functional test entry: category id, test name and a numeric test type; a
 * non-integer testType fails deserialization. A separate selection type with a level and a name is
 * mapped the same way.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.FunctionalTestSmartData
{
    [Serializable]
    public class FunctionalTestSmartData : IFunctionalTestSmartData
    {
        #region Properties

        [XmlElement("categoryId")]
        public string CategoryId { get; set; }

        [XmlElement("testName")]
        public string TestName { get; set; }

        [XmlElement("testType")]
        public int TestType { get; set; }

        #endregion Properties
    }

    #region Internal Classes

    public class FunctionalTestSmartDataMenuSelection
    {
        #region Properties

        [XmlElement("level")]
        public string Level { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        #endregion Properties
    }

    #endregion Internal Classes
}
