/*
 * Bulletin summary entry mapped from XML, plus a key/value type for its supplemental data. Either
 * an id or a bulletinId element fills the same value. ParsedDate normalises the date text to one
 * format, and equality is decided by the bulletin id alone.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.BulletinList
{
    public class Bulletin : IEquatable<Bulletin>
    {
        #region Constants

        /// <summary>
        /// Known bulletin type codes; nothing in this class checks Type against them.
        /// </summary>
        public const string BulletinTypeTsb = "TSB";
        public const string BulletinTypeGenericRecall = "RECALL";
        public const string BulletinTypeSafetyRecall = "S-RECALL";
        public const string BulletinTypeEmissionsRecall = "E-RECALL";
        public const string BulletinTypeCampaign = "CAMPAIGN";
        public const string BulletinTypeTechTip = "TECH-TIP";

        private const string M1DateTimeFormat = "yyyy-MM-dd";
        private const string HaynesProDateTimeFormat = "dd/MM/yyyy";

        #endregion Constants

        #region Properties

        [XmlElement("source")]
        public string Source { get; set; }

        [XmlElement("bulletinId")]
        public string BulletinId { get; set; }

        /// <summary>
        /// Alias of BulletinId mapped to a second element name, so input using either id or
        /// bulletinId lands in the same property; when serialized, both elements are written.
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get => this.BulletinId;
            set => this.BulletinId = value;
        }

        [XmlElement("group")]
        public string Group { get; set; }

        [XmlElement("type")]
        public string Type { get; set; }

        /// <summary>
        /// With no XML attribute, XmlSerializer still maps TypeName and Order to elements named
        /// after the properties.
        /// </summary>
        public string TypeName { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// Get-only, so the serializer ignores it. It tries both formats under the invariant
        /// culture: 25/12/2020 gives 2020-12-25, 2020-12-25 stays the same, and null or unparseable
        /// text is returned unchanged.
        /// </summary>
        public string ParsedDate
        {
            get
            {
                if (DateTime.TryParseExact(Date, new[] { M1DateTimeFormat, HaynesProDateTimeFormat },
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime))
                {
                    return dateTime.ToString(M1DateTimeFormat);
                }

                return Date;
            }   
        }

        [XmlElement("number")]
        public string Number { get; set; }

        [XmlElement("date")]
        public string Date { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("snippet")]
        public string TextSnippet { get; set; }

        [XmlElement("href")]
        public string BulletinDetailUrl { get; set; }

        [XmlArray("supplementalData"), XmlArrayItem("detail", IsNullable = false)]
        public Collection<SupplementalDataDetail> SupplementalData { get; set; }

        #endregion Properties

        #region Comparators

        /// <summary>
        /// Compares only BulletinId with ordinal string equality, so two bulletins with null ids
        /// are equal and every other field is ignored.
        /// </summary>
        public bool Equals(Bulletin other)
        {
            return other != null && this.BulletinId == other.BulletinId;
        }

        #endregion Comparators
    }

    public class SupplementalDataDetail
    {
        [XmlElement("key")]
        public string Key { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }
    }
}
