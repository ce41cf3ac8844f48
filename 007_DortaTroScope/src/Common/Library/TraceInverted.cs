/*
 * Keeps a trace's inversion flag as a mutable, XML-serializable object exposed through attribute
 * V. Switch flips the single field and Value reads or replaces it. Equals, GetHashCode and
 * CompareTo look only at that flag.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class TraceInverted : IComparable<TraceInverted>
    {
        private bool m_inverted;

        /// <summary>
        /// Not inverted by default.
        /// </summary>
        public TraceInverted()
        {
            m_inverted = false;
        }
        public TraceInverted(bool inverted)
        {
            m_inverted = inverted;
        }
        /// <summary>
        /// Copies the flag from another instance; a null argument throws.
        /// </summary>
        public TraceInverted(TraceInverted inverted)
        {
            m_inverted = inverted.m_inverted;
        }

        public void Switch()
        {
            m_inverted = !m_inverted;
        }
        [XmlAttribute("V")]
        public bool Value
        {
            get { return m_inverted; }
            set { m_inverted = value; }
        }
        public override string ToString()
        {
            return m_inverted.ToString();
        }
        public override bool Equals(object obj)
        {
            bool retVal = false;
            TraceInverted tt = obj as TraceInverted;
            if (tt != null)
            {
                retVal = m_inverted.Equals(tt.m_inverted);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            return m_inverted.GetHashCode();
        }
        #region IComparable<TraceInverted>
        /// <summary>
        /// false sorts before true, so non-inverted traces come first; obj must not be null.
        /// </summary>
        public int CompareTo(TraceInverted obj)
        {
            return m_inverted.CompareTo(obj.m_inverted);
        }
        #endregion IComparable<TraceInverted>
    }
}
