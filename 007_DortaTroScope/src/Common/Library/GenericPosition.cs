namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// A single value of a position-like setting (trace position, trigger level/delay, raster
    /// spacing, buffer position). Stored as the XML attribute "V".
    /// </summary>
    [Serializable]
    public class GenericPosition<T>
    {
        private T m_value;

        public GenericPosition()
        {
            m_value = default(T);
        }
        public GenericPosition(T value)
        {
            m_value = value;
        }
        /// <summary>
        /// For a reference type T the value is shared with the source, not copied.
        /// </summary>
        public GenericPosition(GenericPosition<T> position)
        {
            m_value = position.m_value;
        }

        [XmlAttribute("V")]
        public T Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        public override string ToString()
        {
            return m_value.ToString();
        }
        public override bool Equals(object obj)
        {
            bool retVal = false;
            // Any GenericPosition<T>, derived ones included, is equal when the values are equal. A
            // CursorPosition and a plain GenericPosition<double> holding the same number compare
            // equal.
            GenericPosition<T> position = obj as GenericPosition<T>;
            if (position != null)
            {
                retVal = EqualityComparer<T>.Default.Equals(m_value, position.m_value);
            }
            return retVal;
        }
        public override int GetHashCode()
        {
            // Uses the same comparer as Equals, so equal positions hash alike.
            return EqualityComparer<T>.Default.GetHashCode(m_value);
        }
    }
}
