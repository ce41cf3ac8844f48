/*
 * Describes one measurement probe: its type, its calibration gain and offset, its chosen pressure,
 * vacuum and temperature units, and the display scales that go with that combination. CreateScales
 * picks a TraceScaleList subclass from the type and units and hands it the current gain and
 * offset. The constructors call it once, and SetPressureUnits, SetVacuumUnits and
 * SetTemperatureUnits replace the list through RebuildScales, keeping the support flags and auto
 * scale state. Type, gain, offset, units, scales and selected scale are written to XML as short
 * attributes and elements. The two support flags are not saved and are set through TraceProbeList,
 * and equality compares the settings but not the scales or flags.
 */
using System;
using System.Xml.Serialization;
using Dortatro.Scope.Common.Library.Properties;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// A probe that can be put on a trace, with the display scales it offers. The constructors
    /// build the probe's own scale list; a probe read back from a file gets its scales from the
    /// file.
    /// </summary>
    [Serializable]
    public class TraceProbe
    {
        /// <summary>
        /// Every probe the scope knows. Files store the member name.
        /// </summary>
        public enum TraceProbeType
        {
            /// <summary>
            /// The first member is 0 and each later member is one more. Saved files hold the member
            /// name, so renaming a member stops saved probes of that type from being read back.
            /// </summary>
            PROBE_TEST_LEAD_VOLTS = 0,
            PROBE_TEST_LEAD_MCDWELL_60,
            PROBE_TEST_LEAD_MCDWELL_90,
            PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH,
            PROBE_TEST_LEAD_PULSE_WIDTH,
            PROBE_TEST_LEAD_DUTY_CYCLE,
            PROBE_TEST_LEAD_FREQUENCY,
            PROBE_TEST_LEAD_VOLTS_AC_RMS,
            PROBE_TEST_LEAD_VOLTS_DC_AVE,
            PROBE_VACUUM_30,
            PROBE_VACUUM_100,
            PROBE_PRESSURE_100,
            PROBE_PRESSURE_200,
            PROBE_PRESSURE_400,
            PROBE_PRESSURE_500,
            PROBE_PRESSURE_5000,
            PROBE_LOW_AMPS_20,
            PROBE_LOW_AMPS_40,
            PROBE_LOW_AMPS_60,
            PROBE_HIGH_AMPS_200,
            PROBE_HIGH_AMPS_2000,
            PROBE_SCOPE_80_AMPS,
            PROBE_DSP_SHUNT_AMPS,
            PROBE_IGNITION,
            PROBE_OHMS,
            PROBE_MM_OHMS,
            PROBE_DIODE,
            PROBE_CAPACITANCE,
            PROBE_EEDM506D_TEMPERATURE,
            PROBE_MT5030_PRESSURE,
            PROBE_MT5030_VACUUM,
            PROBE_USER_DEFINED,
        }

        private TraceProbeType m_type;
        /// <summary>
        /// The defaults of 1 and 0 are what the scale lists built by the constructors receive,
        /// because CreateScales passes the current gain and offset.
        /// </summary>
        private float m_gain = 1.0f;
        private float m_offset = 0.0f;
        private bool m_isSupported;
        private bool m_isCalibrationSupported;
        /// <summary>
        /// These defaults pick the scale list when the type-only constructor is used; for example,
        /// new TraceProbe(PROBE_PRESSURE_100) gets a Pressure100psiTraceScaleList.
        /// </summary>
        private PressureUnits m_pressureUnit = PressureUnits.psi;
        private VacuumUnits m_vacuumUnit = VacuumUnits.inHg;
        private TemperatureUnits m_temperatureUnit = TemperatureUnits.degC;
        /// <summary>
        /// This stays null after the parameterless constructor until a list is assigned, which is
        /// why SelectedScale checks for null.
        /// </summary>
        private TraceScaleList m_scales;

        /// <summary>
        /// Needed by XmlSerializer, which then fills the attributes and the scale list.
        /// </summary>
        public TraceProbe()
        {
        }

        public TraceProbe(TraceProbeType type)
        {
            m_type = type;
            m_scales = CreateScales();
        }

        /// <summary>
        /// The unit is stored before CreateScales runs because CreateScales chooses the list by
        /// unit; the vacuum and temperature constructors keep the same order.
        /// </summary>
        public TraceProbe(TraceProbeType type, PressureUnits pressureUnits)
        {
            m_type = type;
            m_pressureUnit = pressureUnits;
            m_scales = CreateScales();
        }

        public TraceProbe(TraceProbeType type, VacuumUnits vacuumUnits)
        {
            m_type = type;
            m_vacuumUnit = vacuumUnits;
            m_scales = CreateScales();
        }

        public TraceProbe(TraceProbeType type, TemperatureUnits temperatureUnits)
        {
            m_type = type;
            m_temperatureUnit = temperatureUnits;
            m_scales = CreateScales();
        }

        /// <summary>
        /// Copies the probe with its own copy of the scales; the selected scale of the copy is
        /// the copy's scale of the same name.
        /// </summary>
        public TraceProbe(TraceProbe probe)
        {
            m_type = probe.m_type;
            m_gain = probe.m_gain;
            m_offset = probe.m_offset;
            m_isSupported = probe.m_isSupported;
            m_isCalibrationSupported = probe.m_isCalibrationSupported;
            m_pressureUnit = probe.m_pressureUnit;
            m_vacuumUnit = probe.m_vacuumUnit;
            m_temperatureUnit = probe.m_temperatureUnit;
            // A source whose scales are null, such as a probe just made by the parameterless
            // constructor, gives a copy whose scales are also null.
            if (probe.m_scales != null)
            {
                // The new list keeps the source's probe type and auto scale flag and is filled
                // with new TraceScale objects built from the source's scales, so changing the
                // copy's scale list leaves the source's list unchanged.
                m_scales = new TraceScaleList(probe.m_scales.ProbeType, probe.m_scales.HasAutoScale);
                foreach (TraceScale scale in probe.m_scales)
                {
                    TraceScale copy = new TraceScale(scale);
                    copy.IsSupported = scale.IsSupported;
                    m_scales.Add(copy);
                }
                // This is set only after the list exists with HasAutoScale, because the
                // IsAutoScaleSelected setter ANDs the value with HasAutoScale.
                m_scales.IsAutoScaleSelected = probe.m_scales.IsAutoScaleSelected;
                if (probe.m_scales.SelectedScale != null)
                {
                    // The selection is matched by name so that it points into the copy's list; if
                    // no copied scale has that name, the name indexer returns null and no scale is
                    // selected.
                    m_scales.SelectedScale = m_scales[probe.m_scales.SelectedScale.Name];
                }
            }
        }

        /// <summary>
        /// Setting Type does not rebuild the scale list. Name follows the new type at once, but the
        /// scales stay those of the old type.
        /// </summary>
        [XmlAttribute("T")]
        public TraceProbeType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Display name, from the resources.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            // Types that have no resource entry show their enum member name; see GetName.
            get { return GetName(m_type); }
        }

        /// <summary>
        /// Gain and Offset are read only when a scale list is built, so changing them later leaves
        /// existing scales as they were built.
        /// </summary>
        [XmlAttribute("G")]
        public float Gain
        {
            get { return m_gain; }
            set { m_gain = value; }
        }

        [XmlAttribute("O")]
        public float Offset
        {
            get { return m_offset; }
            set { m_offset = value; }
        }

        /// <summary>
        /// These unit setters store the unit without rebuilding the scales, so XmlSerializer can
        /// restore a unit and keep the scales read from the file. To change units at run time, use
        /// SetPressureUnits and the matching methods.
        /// </summary>
        [XmlAttribute("PU")]
        public PressureUnits PressureUnit
        {
            get { return m_pressureUnit; }
            set { m_pressureUnit = value; }
        }

        [XmlAttribute("VU")]
        public VacuumUnits VacuumUnit
        {
            get { return m_vacuumUnit; }
            set { m_vacuumUnit = value; }
        }

        [XmlAttribute("TU")]
        public TemperatureUnits TemperatureUnit
        {
            get { return m_temperatureUnit; }
            set { m_temperatureUnit = value; }
        }

        /// <summary>
        /// Not saved. TraceProbeList.SupportProbe and SupportProbeCalibration set these after a
        /// probe list is built or read.
        /// </summary>
        [XmlIgnore]
        public bool IsSupported
        {
            get { return m_isSupported; }
            set { m_isSupported = value; }
        }

        [XmlIgnore]
        public bool IsCalibrationSupported
        {
            get { return m_isCalibrationSupported; }
            set { m_isCalibrationSupported = value; }
        }

        /// <summary>
        /// Each item is written as an S element inside Scales. The list's own properties (probe
        /// type, auto scale state and selection) are not written with it, which is why the
        /// selection is saved separately as SS.
        /// </summary>
        [XmlArray("Scales")]
        [XmlArrayItem("S")]
        public TraceScaleList Scales
        {
            get { return m_scales; }
            set { m_scales = value; }
        }

        /// <summary>
        /// The selected scale of the scale list. Saved so a probe read back keeps its choice.
        /// </summary>
        [XmlElement("SS")]
        public TraceScale SelectedScale
        {
            get { return (m_scales != null) ? m_scales.SelectedScale : null; }
            set
            {
                // While there is no scale list yet, the given value is dropped.
                if (m_scales != null)
                {
                    // A scale of the same name in this list is preferred, so the selection is one
                    // of the list's own items. For example, selecting a scale taken from another
                    // probe's copy of the same list picks this list's twin. Only when no name
                    // matches is the given object itself stored.
                    TraceScale own = (value != null) ? m_scales[value.Name] : null;
                    m_scales.SelectedScale = (own != null) ? own : value;
                }
            }
        }

        public void SetPressureUnits(PressureUnits pressureUnits)
        {
            // The unit is stored first because RebuildScales builds from it. For example,
            // switching a PROBE_PRESSURE_500 from psi to bar replaces the Pressure500psi list with
            // the Pressure500bar list. The previous selection is not carried over.
            m_pressureUnit = pressureUnits;
            RebuildScales();
        }

        public void SetVacuumUnits(VacuumUnits vacuumUnits)
        {
            m_vacuumUnit = vacuumUnits;
            RebuildScales();
        }

        public void SetTemperatureUnits(TemperatureUnits temperatureUnits)
        {
            m_temperatureUnit = temperatureUnits;
            RebuildScales();
        }

        /// <summary>
        /// Probes whose value is calculated from the test lead signal (dwell, pulse width, duty
        /// cycle, frequency).
        /// </summary>
        public bool IsCalculatedProbe()
        {
            // Six types count as calculated. Plain, AC rms and DC average test lead volts do not.
            switch (m_type)
            {
                case TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                case TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                case TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                case TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                case TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                case TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This and the next two checks test the type passed in, not this probe's own type.
        /// PROBE_VACUUM_30 counts as vacuum here, although CreateScales has no list of its own for
        /// it.
        /// </summary>
        public bool IsVacuumProbe(TraceProbeType type)
        {
            return type == TraceProbeType.PROBE_VACUUM_100 || type == TraceProbeType.PROBE_VACUUM_30 || type == TraceProbeType.PROBE_MT5030_VACUUM;
        }

        /// <summary>
        /// PROBE_PRESSURE_200 and PROBE_PRESSURE_400 count as pressure here but get the empty
        /// default scale list from CreateScales.
        /// </summary>
        public bool IsPressureProbe(TraceProbeType type)
        {
            switch (type)
            {
                case TraceProbeType.PROBE_PRESSURE_100:
                case TraceProbeType.PROBE_PRESSURE_200:
                case TraceProbeType.PROBE_PRESSURE_400:
                case TraceProbeType.PROBE_PRESSURE_500:
                case TraceProbeType.PROBE_PRESSURE_5000:
                case TraceProbeType.PROBE_MT5030_PRESSURE:
                    return true;
                default:
                    return false;
            }
        }

        public bool IsTemperatureProbe(TraceProbeType type)
        {
            return type == TraceProbeType.PROBE_EEDM506D_TEMPERATURE;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            bool retVal = false;
            TraceProbe probe = obj as TraceProbe;
            if (probe != null)
            {
                // Support flags and scales are left out, so two probes that differ only in their
                // selected scale are equal. float.Equals treats NaN as equal to NaN, so NaN gains
                // still compare equal.
                retVal = m_type.Equals(probe.m_type) && m_gain.Equals(probe.m_gain) && m_offset.Equals(probe.m_offset)
                    && m_pressureUnit.Equals(probe.m_pressureUnit) && m_vacuumUnit.Equals(probe.m_vacuumUnit)
                    && m_temperatureUnit.Equals(probe.m_temperatureUnit);
            }
            return retVal;
        }

        public override int GetHashCode()
        {
            // Only the type is hashed. This agrees with Equals, since equal probes always share a
            // type; probes that differ only in gain or units get the same hash.
            return m_type.GetHashCode();
        }

        /// <summary>
        /// Rebuilds the scales for the current units, keeping the support flags and the auto
        /// scale setting.
        /// </summary>
        private void RebuildScales()
        {
            // The old list is held so that its state can be carried over to the new one.
            TraceScaleList previous = m_scales;
            m_scales = CreateScales();
            if (previous != null)
            {
                // HasAutoScale is restored before IsAutoScaleSelected because the second setter
                // ANDs its value with the first.
                m_scales.HasAutoScale = previous.HasAutoScale;
                m_scales.IsAutoScaleSelected = previous.IsAutoScaleSelected;
                // Flags are copied by position up to the shorter list. For example, with 5 old
                // scales and 4 new ones, the first 4 new scales take the flags of the first 4 old
                // ones and the fifth flag is lost.
                for (int i = 0; i < m_scales.Count && i < previous.Count; i++)
                {
                    m_scales[i].IsSupported = previous[i].IsSupported;
                }
            }
        }

        /// <summary>
        /// Builds the scale list that belongs to this probe type and its units.
        /// </summary>
        private TraceScaleList CreateScales()
        {
            // The type selects the family of scale lists, and for vacuum, pressure and temperature
            // probes the unit then selects the variant.
            switch (m_type)
            {
                case TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    return new TestLeadTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    return new TestLeadMcDwell60TraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    return new TestLeadMcDwell90TraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                    return new TestLeadInjectorPulseWidthTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    return new TestLeadPulseWidthTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    return new TestLeadDutyCycleTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    return new TestLeadFrequencyTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    return new TestLeadVoltsACrmsTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    return new TestLeadVoltsDCaveTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_VACUUM_100:
                case TraceProbeType.PROBE_MT5030_VACUUM:
                    // MT5030 vacuum shares the 100 range lists. inHg, and any unit not listed,
                    // falls to the inHg list.
                    switch (m_vacuumUnit)
                    {
                        case VacuumUnits.kPa: return new Vacuum100kPaTraceScaleList(m_gain, m_offset);
                        case VacuumUnits.mmHg: return new Vacuum100mmHgTraceScaleList(m_gain, m_offset);
                        default: return new Vacuum100inHgTraceScaleList(m_gain, m_offset);
                    }
                case TraceProbeType.PROBE_PRESSURE_100:
                case TraceProbeType.PROBE_MT5030_PRESSURE:
                    // MT5030 pressure shares the 100 range lists. psi, and any unit not listed,
                    // gets the psi list here and in the 500 and 5000 cases.
                    switch (m_pressureUnit)
                    {
                        case PressureUnits.kPa: return new Pressure100kPaTraceScaleList(m_gain, m_offset);
                        case PressureUnits.bar: return new Pressure100barTraceScaleList(m_gain, m_offset);
                        case PressureUnits.kgcm2: return new Pressure100kgcm2TraceScaleList(m_gain, m_offset);
                        default: return new Pressure100psiTraceScaleList(m_gain, m_offset);
                    }
                case TraceProbeType.PROBE_PRESSURE_500:
                    switch (m_pressureUnit)
                    {
                        case PressureUnits.kPa: return new Pressure500kPaTraceScaleList(m_gain, m_offset);
                        case PressureUnits.bar: return new Pressure500barTraceScaleList(m_gain, m_offset);
                        case PressureUnits.kgcm2: return new Pressure500kgcm2TraceScaleList(m_gain, m_offset);
                        default: return new Pressure500psiTraceScaleList(m_gain, m_offset);
                    }
                case TraceProbeType.PROBE_PRESSURE_5000:
                    switch (m_pressureUnit)
                    {
                        case PressureUnits.kPa: return new Pressure5000kPaTraceScaleList(m_gain, m_offset);
                        case PressureUnits.bar: return new Pressure5000barTraceScaleList(m_gain, m_offset);
                        case PressureUnits.kgcm2: return new Pressure5000kgcm2TraceScaleList(m_gain, m_offset);
                        default: return new Pressure5000psiTraceScaleList(m_gain, m_offset);
                    }
                case TraceProbeType.PROBE_LOW_AMPS_20:
                    return new LowAmps20TraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_LOW_AMPS_40:
                    return new LowAmps40TraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_LOW_AMPS_60:
                    return new LowAmps60TraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_HIGH_AMPS_200:
                    return new HighAmps200TraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_HIGH_AMPS_2000:
                    return new HighAmps2000TraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_DSP_SHUNT_AMPS:
                    return new DspShuntAmpsTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_IGNITION:
                    return new IgnitionTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_OHMS:
                    return new OhmsTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_DIODE:
                    return new DiodeTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_CAPACITANCE:
                    return new CapacitanceTraceScaleList(m_gain, m_offset);
                case TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                    switch (m_temperatureUnit)
                    {
                        // Both Fahrenheit units share one list. degC, and any other unit, gets the
                        // Celsius list.
                        case TemperatureUnits.degF:
                        case TemperatureUnits.degF_oneTenth:
                            return new TemperatureFahrenheitTraceScaleList(m_gain, m_offset);
                        default:
                            return new TemperatureCelsiusTraceScaleList(m_gain, m_offset);
                    }
                // Types with no case here (VACUUM_30, PRESSURE_200, PRESSURE_400, SCOPE_80_AMPS,
                // MM_OHMS, USER_DEFINED) get an empty list without auto scale, since that
                // TraceScaleList constructor adds no scales.
                default:
                    return new TraceScaleList(m_type, false);
            }
        }

        private static string GetName(TraceProbeType type)
        {
            // Names come from the resources and so can differ by UI language. TraceProbeList's
            // name indexer compares against these names, so a lookup by name depends on the
            // current language.
            switch (type)
            {
                case TraceProbeType.PROBE_TEST_LEAD_VOLTS: return Resources.TraceProbeVoltsDC;
                case TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60: return Resources.TraceProbeMCDwell60;
                case TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90: return Resources.TraceProbeMCDwell90;
                case TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH: return Resources.TraceProbeInjectorPulseWidth;
                case TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH: return Resources.TraceProbePulseWidth;
                case TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE: return Resources.TraceProbeDutyCycle;
                case TraceProbeType.PROBE_TEST_LEAD_FREQUENCY: return Resources.TraceProbeFrequency;
                case TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS: return Resources.TraceProbeVoltsACRms;
                case TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE: return Resources.TraceProbeVoltsDCAvg;
                case TraceProbeType.PROBE_VACUUM_100: return Resources.TraceProbeVacuum;
                case TraceProbeType.PROBE_PRESSURE_100: return Resources.TraceProbePressure100;
                case TraceProbeType.PROBE_PRESSURE_500: return Resources.TraceProbePressure500;
                case TraceProbeType.PROBE_PRESSURE_5000: return Resources.TraceProbePressure5000;
                case TraceProbeType.PROBE_LOW_AMPS_20: return Resources.TraceProbeLowAmps20;
                case TraceProbeType.PROBE_LOW_AMPS_40: return Resources.TraceProbeLowAmps40;
                case TraceProbeType.PROBE_LOW_AMPS_60: return Resources.TraceProbeLowAmps60;
                case TraceProbeType.PROBE_DSP_SHUNT_AMPS: return Resources.TraceProbeDspShuntAmps;
                case TraceProbeType.PROBE_IGNITION: return Resources.TraceProbeIgnition;
                case TraceProbeType.PROBE_OHMS: return Resources.TraceProbeOhms;
                case TraceProbeType.PROBE_DIODE: return Resources.TraceProbeDiode;
                case TraceProbeType.PROBE_CAPACITANCE: return Resources.TraceProbeCapacitance;
                case TraceProbeType.PROBE_EEDM506D_TEMPERATURE: return Resources.TraceProbeEEDM506DTemperature;
                case TraceProbeType.PROBE_MT5030_PRESSURE: return Resources.TraceProbeMT5030Pressure;
                case TraceProbeType.PROBE_MT5030_VACUUM: return Resources.TraceProbeMT5030Vacuum;
                // Eight types land here (VACUUM_30, PRESSURE_200, PRESSURE_400, HIGH_AMPS_200,
                // HIGH_AMPS_2000, SCOPE_80_AMPS, MM_OHMS, USER_DEFINED) and show their member
                // name, such as "PROBE_HIGH_AMPS_200".
                default: return type.ToString();
            }
        }
    }
}
