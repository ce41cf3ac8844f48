/*
 * Trigger holds one trigger's settings (source, level, delay, slope, mode and cylinder number)
 * together with flags saying which attributes its source supports and which the user may change
 * right now. The supported flags come from the source type whenever a source is set.
 * SetAttibuteVisibility then narrows the modifiable flags by playback state, scope type and the
 * associated trace's Enabled value. TriggerList holds the triggers of one scope settings object,
 * in a fixed order: one per trace, then an optional cylinder trigger, then a final none trigger.
 * It also tracks the selected trigger and a saved previous source, looks triggers up by source or
 * trace id with a linear search, and re-ties copied triggers to traces by id.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The trigger settings of one source. A trace trigger takes its level in the units of the
    /// associated trace's scale.
    /// </summary>
    [Serializable]
    public class Trigger
    {
        /// <summary>
        /// Decides which attributes are supported; assigning it through Source recomputes every
        /// flag, while the constructors call SetSupported themselves.
        /// </summary>
        private TriggerSource m_source;
        private TriggerLevel m_level;
        private TriggerDelay m_delay;
        private TriggerSlope m_slope;
        private TriggerMode m_mode;
        /// <summary>
        /// Starts at 1; unlike the other attributes it has a modifiable flag but no supported flag.
        /// </summary>
        private TriggerCylinder m_cylinderNumber;
        /// <summary>
        /// Set only for a trace trigger. It is null for cylinder and none triggers, for a copy
        /// until its owner reattaches it, and after XML deserialization because the property is
        /// XmlIgnore.
        /// </summary>
        private Trace m_associatedTrace;

        /// <summary>
        /// Source starts supported and modifiable while the rest start false until SetSupported
        /// runs; only SetAttibuteVisibility clears m_isSupportedSource, and only for the meters.
        /// </summary>
        private bool m_isSupportedSource = true;
        private bool m_isSupportedLevel;
        private bool m_isSupportedDelay;
        private bool m_isSupportedSlope;
        private bool m_isSupportedMode;
        private bool m_isModifiableSource = true;
        private bool m_isModifiableLevel;
        private bool m_isModifiableDelay;
        private bool m_isModifiableSlope;
        private bool m_isModifiableMode;
        private bool m_isModifiableCylinderNumber;

        /// <summary>
        /// Needed by XmlSerializer; a trigger with no source.
        /// </summary>
        public Trigger()
            : this(new TriggerSource(TriggerSource.SourceType.None))
        {
        }

        /// <summary>
        /// Defaults are level 0, delay 0, rising slope, auto mode and cylinder 1. SetSupported runs
        /// last and reads only the source type: for example, a Cylinder source gives delay and mode
        /// supported, level and slope unsupported, and the cylinder number modifiable.
        /// </summary>
        public Trigger(TriggerSource source)
        {
            m_source = source;
            m_level = new TriggerLevel(0.0);
            m_delay = new TriggerDelay(0.0);
            m_slope = new TriggerSlope(TriggerSlope.SlopeType.Up);
            m_mode = new TriggerMode(TriggerMode.TriggerModeType.Auto);
            m_cylinderNumber = new TriggerCylinder(1);
            SetSupported(source.Type);
        }

        /// <summary>
        /// A trigger on the given trace; the level starts at the trace's position.
        /// </summary>
        public Trigger(Trace trace)
            : this(new TriggerSource(trace.Id))
        {
            // This runs after the chained constructor, so the trace's position replaces the
            // default level of 0, and trace and trigger end up referring to each other.
            m_associatedTrace = trace;
            m_level = new TriggerLevel(trace.Position.Value);
            trace.AssociatedTrigger = this;
        }

        /// <summary>
        /// Copy; the associated trace is set again by the owner of the copy.
        /// </summary>
        public Trigger(Trigger trigger)
        {
            // Each value is passed to its type's copy constructor, so the copy holds new objects
            // rather than the original's references; the flags are copied as they stand, so an
            // earlier SetAttibuteVisibility result carries over.
            m_source = new TriggerSource(trigger.m_source);
            m_level = new TriggerLevel(trigger.m_level);
            m_delay = new TriggerDelay(trigger.m_delay);
            m_slope = new TriggerSlope(trigger.m_slope);
            m_mode = new TriggerMode(trigger.m_mode);
            m_cylinderNumber = new TriggerCylinder(trigger.m_cylinderNumber);
            // TriggerList(TriggerList, TraceList) sets this again when it finds a trace with the
            // same id.
            m_associatedTrace = null;
            m_isSupportedSource = trigger.m_isSupportedSource;
            m_isSupportedLevel = trigger.m_isSupportedLevel;
            m_isSupportedDelay = trigger.m_isSupportedDelay;
            m_isSupportedSlope = trigger.m_isSupportedSlope;
            m_isSupportedMode = trigger.m_isSupportedMode;
            m_isModifiableSource = trigger.m_isModifiableSource;
            m_isModifiableLevel = trigger.m_isModifiableLevel;
            m_isModifiableDelay = trigger.m_isModifiableDelay;
            m_isModifiableSlope = trigger.m_isModifiableSlope;
            m_isModifiableMode = trigger.m_isModifiableMode;
            m_isModifiableCylinderNumber = trigger.m_isModifiableCylinderNumber;
        }

        [XmlElement("Src")]
        public TriggerSource Source
        {
            get { return m_source; }
            // The value must not be null, since its Type is read. Recomputing the flags discards
            // any narrowing from an earlier SetAttibuteVisibility, so that call must be repeated
            // to reapply the playback and meter rules.
            set
            {
                m_source = value;
                SetSupported(value.Type);
            }
        }

        /// <summary>
        /// These setters store any value without consulting the supported or modifiable flags.
        /// </summary>
        [XmlElement("L")]
        public TriggerLevel Level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        [XmlElement("D")]
        public TriggerDelay Delay
        {
            get { return m_delay; }
            set { m_delay = value; }
        }

        [XmlElement("Sl")]
        public TriggerSlope Slope
        {
            get { return m_slope; }
            set { m_slope = value; }
        }

        [XmlElement("M")]
        public TriggerMode Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        [XmlElement("Cyl")]
        public TriggerCylinder CylinderNumber
        {
            get { return m_cylinderNumber; }
            set { m_cylinderNumber = value; }
        }

        [XmlIgnore]
        public Trace AssociatedTrace
        {
            get { return m_associatedTrace; }
            set { m_associatedTrace = value; }
        }

        /// <summary>
        /// The supported setters write only their own flag and leave the matching modifiable flag
        /// unchanged; the modifiable flags have no setters and change only in SetSupported and
        /// SetAttibuteVisibility.
        /// </summary>
        [XmlIgnore]
        public bool IsSupportedSource { get { return m_isSupportedSource; } set { m_isSupportedSource = value; } }
        [XmlIgnore]
        public bool IsSupportedLevel { get { return m_isSupportedLevel; } set { m_isSupportedLevel = value; } }
        [XmlIgnore]
        public bool IsSupportedDelay { get { return m_isSupportedDelay; } set { m_isSupportedDelay = value; } }
        [XmlIgnore]
        public bool IsSupportedSlope { get { return m_isSupportedSlope; } set { m_isSupportedSlope = value; } }
        [XmlIgnore]
        public bool IsSupportedMode { get { return m_isSupportedMode; } set { m_isSupportedMode = value; } }
        [XmlIgnore]
        public bool IsModifiableSource { get { return m_isModifiableSource; } }
        [XmlIgnore]
        public bool IsModifiableLevel { get { return m_isModifiableLevel; } }
        [XmlIgnore]
        public bool IsModifiableDelay { get { return m_isModifiableDelay; } }
        [XmlIgnore]
        public bool IsModifiableSlope { get { return m_isModifiableSlope; } }
        [XmlIgnore]
        public bool IsModifiableMode { get { return m_isModifiableMode; } }
        [XmlIgnore]
        public bool IsModifiableCylinderNumber { get { return m_isModifiableCylinderNumber; } }

        /// <summary>
        /// In playback nothing can change; otherwise what the source supports can change. A trace
        /// trigger needs its trace enabled. The meters have no trigger.
        /// </summary>
        public void SetAttibuteVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            // A graphing or digital meter locks every attribute and also marks the source as
            // unsupported.
            bool isMeter = scopeSettings.ScopeType == ScopeType.ScopeType_GraphingMeter || scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter;
            bool enabled = !inPlaybackMode && !isMeter;
            // For a trace trigger, the trace's Enabled value also gates editing. For example,
            // outside playback on a normal scope with the trace disabled, enabled is false, so
            // source, level, delay, slope and mode are all locked.
            if (m_associatedTrace != null)
            {
                enabled = enabled && m_associatedTrace.Enabled.Value;
            }
            m_isSupportedSource = !isMeter;
            m_isModifiableSource = enabled;
            m_isModifiableLevel = enabled && m_isSupportedLevel;
            m_isModifiableDelay = enabled && m_isSupportedDelay;
            m_isModifiableSlope = enabled && m_isSupportedSlope;
            m_isModifiableMode = enabled && m_isSupportedMode;
            // The cylinder number skips the meter and trace checks and depends only on playback
            // and on a Cylinder source type.
            m_isModifiableCylinderNumber = !inPlaybackMode && m_source.Type == TriggerSource.SourceType.Cylinder;
        }

        public override string ToString()
        {
            // The cylinder number is not part of this text.
            return m_source.ToString() + ", " + m_level.ToString() + ", " + m_delay.ToString() + ", " + m_slope.ToString() + ", " + m_mode.ToString();
        }

        public override bool Equals(object obj)
        {
            Trigger trigger = obj as Trigger;
            // The associated trace and all the flags are left out of the comparison, so a copy
            // whose flags were narrowed differently still equals its original.
            return trigger != null && m_source.Equals(trigger.m_source) && m_level.Equals(trigger.m_level)
                && m_delay.Equals(trigger.m_delay) && m_slope.Equals(trigger.m_slope) && m_mode.Equals(trigger.m_mode)
                && m_cylinderNumber.Equals(trigger.m_cylinderNumber);
        }

        public override int GetHashCode()
        {
            // This matches Equals, because equal triggers have equal sources and therefore equal
            // source hashes.
            return m_source.GetHashCode();
        }

        private void SetSupported(TriggerSource.SourceType type)
        {
            // Trace sources support all four attributes, Cylinder sources support only delay and
            // mode, and None supports nothing. Each modifiable flag is reset to its supported
            // value.
            m_isSupportedLevel = (type == TriggerSource.SourceType.Trace);
            m_isSupportedSlope = (type == TriggerSource.SourceType.Trace);
            m_isSupportedDelay = (type != TriggerSource.SourceType.None);
            m_isSupportedMode = (type != TriggerSource.SourceType.None);
            m_isModifiableLevel = m_isSupportedLevel;
            m_isModifiableSlope = m_isSupportedSlope;
            m_isModifiableDelay = m_isSupportedDelay;
            m_isModifiableMode = m_isSupportedMode;
            m_isModifiableCylinderNumber = (type == TriggerSource.SourceType.Cylinder);
        }
    }

    /// <summary>
    /// The triggers of a ScopeSettings: one per trace (in trace order), the cylinder trigger of
    /// the ignition scope, and the none trigger; plus which one is selected.
    /// </summary>
    [Serializable]
    public class TriggerList : List<Trigger>
    {
        /// <summary>
        /// Meant to reference an element of this list; the copy constructor re-finds it by source
        /// so that it points at the copy.
        /// </summary>
        private Trigger m_selectedTrigger;
        private TriggerSource m_previousTriggerSource;

        public TriggerList()
        {
        }

        /// <summary>
        /// Builds the triggers for the traces; the first trace's trigger is selected except in the
        /// meters, which start with none.
        /// </summary>
        public TriggerList(ScopeType scopeType, TraceList traces)
        {
            // Trace triggers are added first, so index 0 is the first trace's trigger.
            foreach (Trace trace in traces)
            {
                Add(new Trigger(trace));
            }
            if (scopeType == ScopeType.ScopeType_IgnitionScope)
            {
                Add(new Trigger(new TriggerSource(TriggerSource.SourceType.Cylinder)));
            }
            Add(new Trigger(new TriggerSource(TriggerSource.SourceType.None)));

            // With zero traces on a non-meter scope, this[0] would be the cylinder or none
            // trigger, so the Count check selects none explicitly.
            if (scopeType == ScopeType.ScopeType_GraphingMeter || scopeType == ScopeType.ScopeType_DigitalMeter || traces.Count == 0)
            {
                m_selectedTrigger = NoneTrigger;
            }
            else
            {
                m_selectedTrigger = this[0];
            }
        }

        /// <summary>
        /// Copies the triggers and ties the trace triggers to the traces of the same id in the
        /// given list.
        /// </summary>
        public TriggerList(TriggerList triggers, TraceList traces)
        {
            foreach (Trigger trigger in triggers)
            {
                Trigger copy = new Trigger(trigger);
                // A trigger whose trace id is not in the new list keeps a null AssociatedTrace. A
                // found trace has its AssociatedTrigger pointed at the copy, replacing any earlier
                // back-reference.
                if (trigger.AssociatedTrace != null && traces.IndexOf(trigger.AssociatedTrace.Id) >= 0)
                {
                    copy.AssociatedTrace = traces[trigger.AssociatedTrace.Id];
                    copy.AssociatedTrace.AssociatedTrigger = copy;
                }
                Add(copy);
            }
            if (triggers.m_selectedTrigger != null)
            {
                // Found by source equality in the new list, so the result is the copy; it is null
                // if no copy matches.
                m_selectedTrigger = this[triggers.m_selectedTrigger.Source];
            }
            if (triggers.m_previousTriggerSource != null)
            {
                // A new object, so the two lists do not share the saved source.
                m_previousTriggerSource = new TriggerSource(triggers.m_previousTriggerSource);
            }
        }

        [XmlIgnore]
        public Trigger SelectedTrigger
        {
            get { return m_selectedTrigger; }
            set { m_selectedTrigger = value; }
        }

        /// <summary>
        /// The source that was selected before an ignition or long sweep forced another one.
        /// </summary>
        [XmlIgnore]
        public TriggerSource PreviousTriggerSource
        {
            get { return m_previousTriggerSource; }
            set { m_previousTriggerSource = value; }
        }

        [XmlIgnore]
        public Trigger NoneTrigger
        {
            // Find returns null when there is no match, for example on a list made by the
            // parameterless constructor.
            get { return Find(t => t.Source.Type == TriggerSource.SourceType.None); }
        }

        [XmlIgnore]
        public Trigger CylinderTrigger
        {
            // Null unless a Cylinder trigger was added; the building constructor adds one only for
            // the ignition scope.
            get { return Find(t => t.Source.Type == TriggerSource.SourceType.Cylinder); }
        }

        /// <summary>
        /// The trigger of the given source, or null.
        /// </summary>
        public Trigger this[TriggerSource source]
        {
            // Uses TriggerSource.Equals, which compares the type and Value.
            get { return (source == null) ? null : Find(t => t.Source.Equals(source)); }
        }

        /// <summary>
        /// The trigger of the given trace, or null.
        /// </summary>
        public Trigger this[TraceId traceId]
        {
            // Gives the same result as looking up a Trace source built from this id.
            get { return (traceId == null) ? null : Find(t => t.Source.Type == TriggerSource.SourceType.Trace && t.Source.Value == traceId.Value); }
        }

        public new Trigger this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        public void SetAttibuteVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            // Applies the same playback and scope settings to each trigger in list order.
            foreach (Trigger trigger in this)
            {
                trigger.SetAttibuteVisibility(inPlaybackMode, scopeSettings);
            }
        }
    }
}
