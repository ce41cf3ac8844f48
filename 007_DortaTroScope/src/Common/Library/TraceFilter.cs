/*
 * Tracks a trace's filter state as one of three values, On, Disabled or Off, serialized as
 * attribute V with the names On, D and Off. The state sits in one field that the constructors,
 * Switch and Value read and write. Equality, hashing and ordering use only that field.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class TraceFilter : IComparable<TraceFilter>
    {
        public enum FilterStatus
        {
            [XmlEnum(Name = "On")]
            On,
            [XmlEnum(Name = "D")]
            Disabled,
            [XmlEnum(Name = "Off")]
            Off,
        }

        private FilterStatus m_status;

        /// <summary>
        /// New and deserialized instances start Off until a value is set.
        /// </summary>
        public TraceFilter()
        {
            m_status = FilterStatus.Off;
        }
        public TraceFilter(FilterStatus filter)
        {
            m_status = filter;
        }
        public TraceFilter(TraceFilter filter)
        {
            m_status = filter.m_status;
        }

        /// <summary>
        /// Off becomes On, and On or Disabled becomes Off; Switch never yields Disabled, which can
        /// only come from a constructor or the Value setter.
        /// </summary>
        public void Switch()
        {
            if (m_status == FilterStatus.Off)
            {
                m_status = FilterStatus.On;
            }
            else if (m_status == FilterStatus.On || m_status == FilterStatus.Disabled)
            {
                m_status = FilterStatus.Off;
            }
        }
        [XmlAttribute("V")]
        public FilterStatus Value
        {
            get { return m_status; }
            set { m_status = value; }
        }
        public override string ToString()
        {
            return m_status.ToString();
        }
        public override bool Equals(object obj)
        {
            bool retVal = false;
            TraceFilter tt = obj as TraceFilter;
            if (tt != null)
            {
                retVal = m_status.Equals(tt.m_status);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            return m_status.GetHashCode();
        }
        #region IComparable<TraceFilter>
        /// <summary>
        /// Orders by declaration order: On, then Disabled, then Off; obj must not be null.
        /// </summary>
        public int CompareTo(TraceFilter obj)
        {
            return m_status.CompareTo(obj.m_status);
        }
        #endregion IComparable<TraceFilter>
    }
}
