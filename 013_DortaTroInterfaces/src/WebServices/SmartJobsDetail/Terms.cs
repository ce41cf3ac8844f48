/*
 * Set of query terms read from a tuples wrapper whose tuple children each become a Tuple.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
    [Serializable]
    public class Terms
    {
        #region Properties

        [XmlArray("tuples"), XmlArrayItem("tuple", IsNullable = false)]
        public Tuple[] Tuples { get; set; }

        #endregion Properties
    }
}
