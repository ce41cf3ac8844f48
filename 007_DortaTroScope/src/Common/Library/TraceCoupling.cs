/*
 * Wraps a single AC/DC coupling choice for a trace as a mutable, XML-serializable object. The
 * value lives in one field that the constructors, Switch and the Value property all read and
 * write. It is written as attribute V using the short names CAC and CDC. Equality, hashing and
 * ordering all go through that field alone.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class TraceCoupling : IComparable<TraceCoupling>
    {
        public enum TraceCouplingType
        {
            [XmlEnum(Name = "CAC")]
            Coupling_AC,
            [XmlEnum(Name = "CDC")]
            Coupling_DC,
        }

        private TraceCouplingType m_coupling;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; new instances start with DC coupling.
        /// </summary>
        public TraceCoupling()
        {
            m_coupling = TraceCouplingType.Coupling_DC;
        }
        public TraceCoupling(TraceCouplingType coupling)
        {
            m_coupling = coupling;
        }
        /// <summary>
        /// Copies the value from another instance; a null argument throws.
        /// </summary>
        public TraceCoupling(TraceCoupling coupling)
        {
            m_coupling = coupling.m_coupling;
        }

        /// <summary>
        /// DC becomes AC and anything else becomes DC, so repeated calls alternate.
        /// </summary>
        public void Switch()
        {
            if (m_coupling == TraceCouplingType.Coupling_DC)
            {
                m_coupling = TraceCouplingType.Coupling_AC;
            }
            else
            {
                m_coupling = TraceCouplingType.Coupling_DC;
            }
        }
        [XmlAttribute("V")]
        public TraceCouplingType Value
        {
            get { return m_coupling; }
            set { m_coupling = value; }
        }
        public override string ToString()
        {
            return m_coupling.ToString();
        }
        public override bool Equals(object obj)
        {
            bool retVal = false;
            TraceCoupling tt = obj as TraceCoupling;
            if (tt != null)
            {
                retVal = m_coupling.Equals(tt.m_coupling);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            return m_coupling.GetHashCode();
        }
        #region IComparable<TraceCoupling>
        /// <summary>
        /// Orders by the enum's underlying value, so AC sorts before DC; obj must not be null.
        /// </summary>
        public int CompareTo(TraceCoupling obj)
        {
            return m_coupling.CompareTo(obj.m_coupling);
        }
        #endregion IComparable<TraceCoupling>
    }
}
