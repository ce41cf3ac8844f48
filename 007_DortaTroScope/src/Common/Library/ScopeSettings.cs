namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Every setting of one scope mode: traces with their probes and scales, the sweep, the
    /// triggers, the cursors, the ignition setup, the zoom and the units. Saved as the "SS"
    /// element of the scope files. The business layer works on copies (copy constructor) and
    /// compares them with Equals.
    /// </summary>
    [Serializable]
    public class ScopeSettings
    {
        private ScopeType m_scopeType;
        /// <summary>
        /// Unknown unless set. Neither the XML constructor nor the defaults constructor sets it, so
        /// IsModuleHardwareType is false for them.
        /// </summary>
        private ScopeHardwareType m_scopeHardwareType = ScopeHardwareType.ScopeHardwareType_Unknown;
        private PressureUnits m_pressureUnits;
        private VacuumUnits m_vacuumUnits;
        private TemperatureUnits m_temperatureUnits;
        private TraceProbeList m_probes;
        private TraceList m_traces;
        private SweepList m_sweeps;
        private Sweep m_sweep;
        private TriggerList m_triggers;
        private CursorList m_cursors;
        private Ignition m_ignition;
        private ZoomFactor m_zoomFactor;
        private bool m_inPlaybackMode;

        /// <summary>
        /// Needed by XmlSerializer, which fills the empty lists.
        /// </summary>
        public ScopeSettings()
        {
            // The sweep stays null and the cursor list empty until the XML fills them.
            m_probes = new TraceProbeList();
            m_traces = new TraceList();
            m_sweeps = new SweepList();
            m_triggers = new TriggerList();
            m_cursors = new CursorList();
            m_ignition = new Ignition();
            m_zoomFactor = new ZoomFactor();
        }

        /// <summary>
        /// Default settings of a scope mode. The sweep list is kept as given (callers share one
        /// per mode); the first trace starts enabled.
        /// </summary>
        public ScopeSettings(ScopeType scopeType, TraceList.TraceCount traceCount, SweepList sweeps,
            PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits)
        {
            m_scopeType = scopeType;
            m_pressureUnits = pressureUnits;
            m_vacuumUnits = vacuumUnits;
            m_temperatureUnits = temperatureUnits;

            // Every scope type not named here, the lab scope included, gets the lab scope probes.
            switch (scopeType)
            {
                case ScopeType.ScopeType_GraphingMeter:
                    m_probes = new GraphingMeterTraceProbeList(pressureUnits, vacuumUnits, temperatureUnits);
                    break;
                case ScopeType.ScopeType_IgnitionScope:
                    m_probes = new IgnitionScopeTraceProbeList(pressureUnits, vacuumUnits);
                    break;
                case ScopeType.ScopeType_DigitalMeter:
                    m_probes = new DigitalMeterTraceProbeList();
                    break;
                default:
                    m_probes = new LabScopeTraceProbeList(pressureUnits, vacuumUnits, temperatureUnits);
                    break;
            }

            m_traces = new TraceList(scopeType, traceCount, m_probes);
            if (m_traces.Count > 0)
            {
                // Only the first trace starts enabled. With no traces, none is enabled.
                m_traces[0].Enabled.Value = true;
            }

            m_sweeps = sweeps;
            // sweeps must not be null. Without a default sweep it must hold at least one sweep, or
            // this throws.
            m_sweep = (sweeps.DefaultSweep != null) ? sweeps.DefaultSweep : sweeps[0];
            m_triggers = new TriggerList(scopeType, m_traces);
            // Cursors are placed from the chosen sweep, e.g. 0.02 s gives 0.005 s and 0.015 s.
            m_cursors = new CursorList(m_sweep.Seconds);
            m_ignition = new Ignition();
            m_zoomFactor = new ZoomFactor();
        }

        /// <summary>
        /// Copy for a change: probes, traces, triggers, cursors, ignition and zoom are copied; the
        /// sweep list and its sweeps are shared.
        /// </summary>
        public ScopeSettings(ScopeSettings scopeSettings)
        {
            m_scopeType = scopeSettings.m_scopeType;
            m_scopeHardwareType = scopeSettings.m_scopeHardwareType;
            m_pressureUnits = scopeSettings.m_pressureUnits;
            m_vacuumUnits = scopeSettings.m_vacuumUnits;
            m_temperatureUnits = scopeSettings.m_temperatureUnits;
            // The playback flag is not saved, so loaded settings start outside playback until
            // SetAttibuteVisibility is called.
            m_inPlaybackMode = scopeSettings.m_inPlaybackMode;

            // The copy is always a plain TraceProbeList, even when the source holds a
            // scope-specific probe list.
            m_probes = new TraceProbeList();
            foreach (TraceProbe probe in scopeSettings.m_probes)
            {
                m_probes.Add(new TraceProbe(probe));
            }
            // Traces must be copied after the probes and triggers after the traces, because each
            // copy is built against the new list before it.
            m_traces = new TraceList(scopeSettings.m_traces, m_probes);
            m_sweeps = scopeSettings.m_sweeps;
            // Shared, not copied, so a change to a sweep shows in every copy.
            m_sweep = scopeSettings.m_sweep;
            m_triggers = new TriggerList(scopeSettings.m_triggers, m_traces);
            m_cursors = new CursorList(scopeSettings.m_cursors);
            m_ignition = new Ignition(scopeSettings.m_ignition);
            m_zoomFactor = new ZoomFactor(scopeSettings.m_zoomFactor);
        }

        [XmlAttribute("ST")]
        public ScopeType ScopeType
        {
            get { return m_scopeType; }
            set { m_scopeType = value; }
        }

        [XmlAttribute("HT")]
        public ScopeHardwareType ScopeHardwareType
        {
            get { return m_scopeHardwareType; }
            set { m_scopeHardwareType = value; }
        }

        [XmlAttribute("PU")]
        public PressureUnits PressureUnits
        {
            get { return m_pressureUnits; }
            set { m_pressureUnits = value; }
        }

        [XmlAttribute("VU")]
        public VacuumUnits VacuumUnits
        {
            get { return m_vacuumUnits; }
            set { m_vacuumUnits = value; }
        }

        [XmlAttribute("TU")]
        public TemperatureUnits TemperatureUnits
        {
            get { return m_temperatureUnits; }
            set { m_temperatureUnits = value; }
        }

        [XmlArray("Probes")]
        [XmlArrayItem("Pr")]
        public TraceProbeList Probes
        {
            get { return m_probes; }
            set { m_probes = value; }
        }

        [XmlArray("Traces")]
        [XmlArrayItem("Tr")]
        public TraceList Traces
        {
            get { return m_traces; }
            set { m_traces = value; }
        }

        [XmlArray("Sweeps")]
        [XmlArrayItem("Sw")]
        public SweepList Sweeps
        {
            get { return m_sweeps; }
            set { m_sweeps = value; }
        }

        [XmlElement("Sw")]
        public Sweep Sweep
        {
            get { return m_sweep; }
            set { m_sweep = value; }
        }

        [XmlArray("Triggers")]
        [XmlArrayItem("Tg")]
        public TriggerList Triggers
        {
            get { return m_triggers; }
            set { m_triggers = value; }
        }

        /// <summary>
        /// The selected trigger. Saved as a copy; a file reader ties it to the trigger of the same
        /// source afterwards.
        /// </summary>
        [XmlElement("STg")]
        public Trigger SelectedTriggers
        {
            // With no trigger list there is no selected trigger.
            get { return (m_triggers != null) ? m_triggers.SelectedTrigger : null; }
            set
            {
                // If the selection is set before any trigger list exists, an empty list is made to
                // hold it. A later Triggers assignment replaces that list along with the
                // selection.
                if (m_triggers == null)
                {
                    m_triggers = new TriggerList();
                }
                m_triggers.SelectedTrigger = value;
            }
        }

        [XmlArray("Cursors")]
        [XmlArrayItem("Cu")]
        public CursorList Cursors
        {
            get { return m_cursors; }
            set { m_cursors = value; }
        }

        [XmlElement("Ig")]
        public Ignition Ignition
        {
            get { return m_ignition; }
            set { m_ignition = value; }
        }

        [XmlElement("ZF")]
        public ZoomFactor ZoomFactor
        {
            get { return m_zoomFactor; }
            set { m_zoomFactor = value; }
        }

        /// <summary>
        /// True when a supported probe is measured in vacuum units.
        /// </summary>
        [XmlIgnore]
        public bool HasVacuumUnits
        {
            // Only supported probes count. Unsupported ones of the same kind are ignored.
            get { return m_probes.Exists(p => p.IsSupported && p.IsVacuumProbe(p.Type)); }
        }

        [XmlIgnore]
        public bool HasPressureUnits
        {
            get { return m_probes.Exists(p => p.IsSupported && p.IsPressureProbe(p.Type)); }
        }

        [XmlIgnore]
        public bool HasTemperatureUnits
        {
            get { return m_probes.Exists(p => p.IsSupported && p.IsTemperatureProbe(p.Type)); }
        }

        /// <summary>
        /// The snapshot's percent after trigger can be set in the scopes (not the meters) outside
        /// playback.
        /// </summary>
        [XmlIgnore]
        public bool IsModifiablePercentAfterTrigger
        {
            get
            {
                // False for the graphing meter and the digital meter, and for every scope while in
                // playback.
                return !m_inPlaybackMode
                    && (m_scopeType == ScopeType.ScopeType_LabScope || m_scopeType == ScopeType.ScopeType_IgnitionScope);
            }
        }

        /// <summary>
        /// True for the module scopes (M4, M5, M6).
        /// </summary>
        public bool IsModuleHardwareType()
        {
            return m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4
                || m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5
                || m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6;
        }

        /// <summary>
        /// Sets what may be changed on every part; in playback only display settings change.
        /// </summary>
        public void SetAttibuteVisibility(bool inPlaybackMode)
        {
            // Stored first, because traces and triggers receive this instance and may read
            // IsModifiablePercentAfterTrigger.
            m_inPlaybackMode = inPlaybackMode;
            m_traces.SetAttibuteVisibility(inPlaybackMode, this);
            // Every sweep of the shared list changes, so other settings sharing the list are
            // affected too.
            foreach (Sweep sweep in m_sweeps)
            {
                sweep.SetAttibuteVisibility(inPlaybackMode);
            }
            m_triggers.SetAttibuteVisibility(inPlaybackMode, this);
            m_ignition.SetAttibuteVisibility(inPlaybackMode);
            foreach (Cursor cursor in m_cursors)
            {
                // Cursors stay movable in playback as well.
                cursor.IsModifiablePosition = true;
            }
        }

        public override bool Equals(object obj)
        {
            ScopeSettings settings = obj as ScopeSettings;
            if (settings == null)
            {
                return false;
            }
            // Counts are checked first so the index loops below cannot run past the other lists.
            // Probes, the sweep list and the playback flag take no part in equality.
            if (m_scopeType != settings.m_scopeType || m_scopeHardwareType != settings.m_scopeHardwareType
                || m_pressureUnits != settings.m_pressureUnits || m_vacuumUnits != settings.m_vacuumUnits
                || m_temperatureUnits != settings.m_temperatureUnits
                || m_traces.Count != settings.m_traces.Count || m_cursors.Count != settings.m_cursors.Count
                || m_triggers.Count != settings.m_triggers.Count)
            {
                return false;
            }
            for (int i = 0; i < m_traces.Count; i++)
            {
                if (!m_traces[i].Equals(settings.m_traces[i]))
                {
                    return false;
                }
            }
            for (int i = 0; i < m_triggers.Count; i++)
            {
                if (!m_triggers[i].Equals(settings.m_triggers[i]))
                {
                    return false;
                }
            }
            for (int i = 0; i < m_cursors.Count; i++)
            {
                if (!m_cursors[i].Equals(settings.m_cursors[i]))
                {
                    return false;
                }
            }
            // object.Equals also copes with a null sweep or a null selected trigger on either
            // side.
            return object.Equals(m_sweep, settings.m_sweep)
                && object.Equals(SelectedTriggers, settings.SelectedTriggers)
                && object.Equals(m_cursors.AllEnabled, settings.m_cursors.AllEnabled)
                && m_ignition.IgnitionType == settings.m_ignition.IgnitionType
                && m_ignition.NumberOfCylinders == settings.m_ignition.NumberOfCylinders
                && m_ignition.FiringOrder == settings.m_ignition.FiringOrder
                && m_ignition.NumberOneTrigger == settings.m_ignition.NumberOneTrigger
                && m_ignition.Polarity == settings.m_ignition.Polarity
                && m_ignition.RPMFactor == settings.m_ignition.RPMFactor
                && m_ignition.EngineStroke == settings.m_ignition.EngineStroke
                && m_zoomFactor.Value == settings.m_zoomFactor.Value;
        }

        public override int GetHashCode()
        {
            // Scope type and trace count are both compared in Equals, so equal settings always
            // hash alike.
            return m_scopeType.GetHashCode() ^ m_traces.Count;
        }
    }
}
