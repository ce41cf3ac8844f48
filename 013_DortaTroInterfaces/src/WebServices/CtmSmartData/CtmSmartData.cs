/*
 * XML mapping for a component test entry: a category id, a test name, and an ordered list of menu
 * selections. The selections come from a selections wrapper whose selection children each give a
 * level and a name.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.CtmSmartData
{
    [Serializable]
    public class CtmSmartData
    {

        #region Properties

        [XmlElement("categoryId")]
        public string CategoryId { get; set; }

        [XmlElement("testName")]
        public string TestName { get; set; }

        [XmlArray("selections"), XmlArrayItem("selection", IsNullable = false)]
        public CtmSmartDataMenuSelection[] CtmSmartDataMenuSelections { get; set; }

        #endregion Properties
    }

    #region Internal Classes

    [Serializable]
    public class CtmSmartDataMenuSelection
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
