/*
 * Records a trace's peak detection state, On, Disabled or Off, as a mutable object serialized
 * through attribute V with the names On, D and Off. One field backs the constructors, Switch and
 * Value. Equals, GetHashCode and CompareTo depend on that field alone, in the same way as
 * TraceFilter.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class TracePeakDetect : IComparable<TracePeakDetect>
    {
        public enum PeakDetectStatus
        {
            [XmlEnum(Name = "On")]
            On,
            [XmlEnum(Name = "D")]
            Disabled,
            [XmlEnum(Name = "Off")]
            Off,
        }

        private PeakDetectStatus m_status;

        /// <summary>
        /// New and deserialized instances start Off.
        /// </summary>
        public TracePeakDetect()
        {
            m_status = PeakDetectStatus.Off;
        }
        public TracePeakDetect(PeakDetectStatus Status)
        {
            m_status = Status;
        }
        public TracePeakDetect(TracePeakDetect peakDetect)
        {
            m_status = peakDetect.m_status;
        }

        /// <summary>
        /// Off turns On, and On and Disabled both turn Off, so Disabled is left on the next switch
        /// and is never produced here.
        /// </summary>
        public void Switch()
        {
            switch (m_status)
            {
                case PeakDetectStatus.Off:
                    m_status = PeakDetectStatus.On;
                    break;
                case PeakDetectStatus.On:
                case PeakDetectStatus.Disabled:
                    m_status = PeakDetectStatus.Off;
                    break;
            }
        }
        [XmlAttribute("V")]
        public PeakDetectStatus Value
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
            TracePeakDetect tt = obj as TracePeakDetect;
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
        #region IComparable<TracePeakDetect>
        /// <summary>
        /// Orders by declaration order, On before Disabled before Off; obj must not be null.
        /// </summary>
        public int CompareTo(TracePeakDetect obj)
        {
            return m_status.CompareTo(obj.m_status);
        }
        #endregion IComparable<TracePeakDetect>
    }
}
