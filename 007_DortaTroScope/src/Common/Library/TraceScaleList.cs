using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// The display scales a probe offers, with the one currently selected. Each probe has its own
    /// subclass that fills the list and picks the default scale. Only the scales themselves are
    /// saved (XmlSerializer writes the items of a list, not its properties).
    /// </summary>
    [Serializable]
    public class TraceScaleList : List<TraceScale>
    {
        private TraceProbe.TraceProbeType m_probeType;
        private bool m_hasAutoScale;
        private bool m_isAutoScaleSelected;
        private TraceScale m_selectedScale;

        /// <summary>
        /// Needed by XmlSerializer.
        /// </summary>
        public TraceScaleList()
        {
        }

        public TraceScaleList(TraceProbe.TraceProbeType probeType, bool hasAutoScale)
        {
            m_probeType = probeType;
            m_hasAutoScale = hasAutoScale;
        }

        /// <summary>
        /// The probe type these scales belong to.
        /// </summary>
        public TraceProbe.TraceProbeType ProbeType
        {
            get { return m_probeType; }
        }

        /// <summary>
        /// Whether this probe offers automatic scale selection.
        /// </summary>
        public bool HasAutoScale
        {
            get { return m_hasAutoScale; }
            set
            {
                m_hasAutoScale = value;
                if (!value)
                {
                    m_isAutoScaleSelected = false;
                }
            }
        }

        /// <summary>
        /// True while the scale is chosen automatically. Only possible when HasAutoScale is set.
        /// </summary>
        public bool IsAutoScaleSelected
        {
            get { return m_isAutoScaleSelected; }
            set { m_isAutoScaleSelected = value && m_hasAutoScale; }
        }

        public TraceScale SelectedScale
        {
            get { return m_selectedScale; }
            set { m_selectedScale = value; }
        }

        /// <summary>
        /// The scale with the given full scale value, or null.
        /// </summary>
        public TraceScale this[double fullScaleValue]
        {
            get { return Find(s => s.FullScaleValue == fullScaleValue); }
        }

        /// <summary>
        /// The scale with the given name, or null.
        /// </summary>
        public TraceScale this[string name]
        {
            get { return Find(s => s.Name == name); }
        }

        public new TraceScale this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }
    }
}
