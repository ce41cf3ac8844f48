/*
 * TriggerSource identifies what a trigger fires on by a type and, for a trace, a stored trace id.
 * Value folds these into one integer, and Equals and GetHashCode are both built on the type plus
 * that integer, so sources match by content rather than by reference. TriggerList finds its
 * triggers this way, and XML stores the type and Value as attributes.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// What a trigger fires on: nothing, one trace (Value is its trace id) or a cylinder of the
    /// ignition pickup.
    /// </summary>
    [Serializable]
    public class TriggerSource
    {
        public enum SourceType
        {
            [XmlEnum("N")]
            None = 0,
            [XmlEnum("T")]
            Trace,
            [XmlEnum("C")]
            Cylinder,
        }

        private SourceType m_type;
        /// <summary>
        /// Kept whatever the type; Value hides it unless the type is Trace.
        /// </summary>
        private int m_traceId;

        public TriggerSource()
        {
            m_type = SourceType.None;
        }
        public TriggerSource(SourceType type)
        {
            m_type = type;
        }
        /// <summary>
        /// traceId must not be null, since its Value is read.
        /// </summary>
        public TriggerSource(TraceId traceId)
        {
            m_type = SourceType.Trace;
            m_traceId = traceId.Value;
        }
        public TriggerSource(TriggerSource source)
        {
            m_type = source.m_type;
            m_traceId = source.m_traceId;
        }

        [XmlAttribute("T")]
        public SourceType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// One number per source: the trace id for a trace, 0 for none and -1 for the cylinder.
        /// </summary>
        [XmlAttribute("V")]
        public int Value
        {
            get
            {
                switch (m_type)
                {
                    case SourceType.Trace: return m_traceId;
                    case SourceType.Cylinder: return -1;
                    default: return 0;
                }
            }
            // Stores the number regardless of type, so the setter works whichever order the
            // attributes are read in.
            set { m_traceId = value; }
        }

        public bool IsNone()
        {
            return m_type == SourceType.None;
        }

        public bool IsCylinder()
        {
            return m_type == SourceType.Cylinder;
        }

        public override string ToString()
        {
            switch (m_type)
            {
                case SourceType.Trace: return new TraceId(m_traceId).ToString();
                case SourceType.Cylinder: return Properties.Resources.TriggerSourceCylinder;
                default: return Properties.Resources.TriggerSourceNone;
            }
        }

        public override bool Equals(object obj)
        {
            TriggerSource source = obj as TriggerSource;
            // Since Value is fixed for the other types, two None sources are equal even if their
            // stored ids differ, for example 5 and 0.
            return source != null && source.m_type == m_type && source.Value == Value;
        }

        public override int GetHashCode()
        {
            // Equal sources have equal Value, so this agrees with Equals; a Trace with id 0 and a
            // None both hash to 0.
            return Value.GetHashCode();
        }
    }
}
