/*
 * Wraps a trace's integer number so it can be serialized as attribute V, compared, hashed and
 * shown to the user. Only m_id takes part in Equals, GetHashCode and CompareTo.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class TraceId : IComparable<TraceId>
    {
        private int m_id;

        public TraceId()
        {
            m_id = 0;
        }
        public TraceId(int id)
        {
            m_id = id;
        }
        public TraceId(TraceId id)
        {
            m_id = id.m_id;
        }

        [XmlAttribute("V")]
        public int Value
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public override string ToString()
        {
            // Prefixes the number with a localized resource string and a space, so id 3 gives the
            // resource text followed by " 3".
            return Properties.Resources.TraceToString + " " + m_id.ToString();
        }
        public override bool Equals(object obj)
        {
            bool retVal = false;
            TraceId tt = obj as TraceId;
            if (tt != null)
            {
                retVal = m_id.Equals(tt.m_id);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }
        #region IComparable<TraceId>
        /// <summary>
        /// Plain integer order; obj must not be null.
        /// </summary>
        public int CompareTo(TraceId obj)
        {
            return m_id.CompareTo(obj.m_id);
        }
        #endregion IComparable<TraceId>
    }
}
