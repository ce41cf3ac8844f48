/*
 * Holds a trace's on/off flag in a mutable object that serializes as the boolean attribute V. The
 * constructors, Switch and Value share the one field. Equals, GetHashCode and CompareTo compare
 * only that flag, so two instances with the same flag are interchangeable as keys.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class TraceEnabled : IComparable<TraceEnabled>
    {
        private bool m_enabled;

        /// <summary>
        /// Defaults to false, so a new or deserialized instance is off until it is set.
        /// </summary>
        public TraceEnabled()
        {
            m_enabled = false;
        }
        public TraceEnabled(bool enabled)
        {
            m_enabled = enabled;
        }
        public TraceEnabled(TraceEnabled enabled)
        {
            m_enabled = enabled.m_enabled;
        }

        public void Switch()
        {
            m_enabled = !m_enabled;
        }
        [XmlAttribute("V")]
        public bool Value
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
        public override string ToString()
        {
            return m_enabled.ToString();
        }
        public override bool Equals(object obj)
        {
            bool retVal = false;
            TraceEnabled tt = obj as TraceEnabled;
            if (tt != null)
            {
                retVal = m_enabled.Equals(tt.m_enabled);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            return m_enabled.GetHashCode();
        }
        #region IComparable<TraceEnabled>
        /// <summary>
        /// false sorts before true; obj must not be null.
        /// </summary>
        public int CompareTo(TraceEnabled obj)
        {
            return m_enabled.CompareTo(obj.m_enabled);
        }
        #endregion IComparable<TraceEnabled>
    }
}
