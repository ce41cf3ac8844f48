/*
 * Builds fixed tables of display scales for measurement probes, plus the lab scope's default probe
 * list. Each TraceScaleList subclass binds itself to one probe type through its base constructor.
 * It then fills itself in ascending order with TraceScale entries that all share the caller's
 * probe gain and offset, and picks a starting scale by passing one of those numbers to the list's
 * indexer. Several pressure and temperature classes share a probe type and differ only in unit tag
 * and numbers. LabScopeTraceProbeList holds the probes themselves, hands the chosen units to the
 * probes that take them, and then switches automatic scaling off on every probe it built.
 */
#region

using System;

#endregion

namespace Dortatro.Scope.Common.Library {
    /// <summary>
    /// The lab scope's probe set: twelve probes added in a fixed sequence, with automatic scaling
    /// turned off on all of them once the list is filled.
    /// </summary>
    [Serializable]
    public class LabScopeTraceProbeList : TraceProbeList {
        /// <summary>
        /// The three unit arguments reach only the probes that read vacuum, pressure or
        /// temperature. vacuumUnits goes to two probes, pressureUnits to four and temperatureUnits
        /// to one. The voltage, current and ignition probes are built from their type alone.
        /// </summary>
        public LabScopeTraceProbeList(PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits) {
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS));
            // Both vacuum probes, this one and the one near the end, receive the same vacuumUnits
            // value, so they cannot be set to different units through this constructor.
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, vacuumUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, pressureUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, pressureUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, pressureUnits));

            // The three current probes differ only by type, and each of those types has a matching
            // scale list further down (20, 40 and 60).
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_IGNITION));
            // This is the only probe given temperatureUnits. Its type is the one that both the
            // Fahrenheit and Celsius scale lists below pass to their base.
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE, temperatureUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM, vacuumUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE, pressureUnits));


            // The loop runs after all the Add calls, so it reaches every probe built here. A probe
            // added to the list after construction keeps whatever HasAutoScale value its own
            // Scales object starts with.
            foreach (var item in this) {
                // This writes through each probe's Scales object, so the setting lives on the
                // probes held by this list and not on the list itself.
                item.Scales.HasAutoScale = false;
            }
        }
    }

    /// <summary>
    /// Scales for the 20 current probe. It passes true as the second base argument, as do the other
    /// current lists, the ohms list and the plain volts and AC rms lists. Every pressure and
    /// temperature list, and every other test-lead list, passes false.
    /// </summary>
    [Serializable]
    public class LowAmps20TraceScaleList : TraceScaleList {
        /// <summary>
        /// Every scale receives the same probeGain and probeOffset, so one calibration pair applies
        /// across the whole range set.
        /// </summary>
        public LowAmps20TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true) {
            // The lowest entry is numbered 0.5 and tagged mA, while the entries from 1 upward are
            // tagged A. The number series keeps rising across the change of tag.
            Add(new TraceScale(0.5, TraceScale.Units.mA, probeGain, probeOffset));
            Add(new TraceScale(1, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(5, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(20, TraceScale.Units.A, probeGain, probeOffset));
            // The default is the 10 entry, fifth of six. In every list here, the value given to
            // the indexer is one of the numbers added just above it.
            SelectedScale = this[10.0];
        }
    }

    /// <summary>
    /// Scales for the 40 current probe: four entries from 10 to 60, all tagged A.
    /// </summary>
    [Serializable]
    public class LowAmps40TraceScaleList : TraceScaleList {
        public LowAmps40TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true) {
            Add(new TraceScale(10, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(20, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(40, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(60, TraceScale.Units.A, probeGain, probeOffset));
            // Starts on 20, the second of four entries.
            SelectedScale = this[20.0];
        }
    }

    /// <summary>
    /// This repeats the 40 list entry for entry, including its default of 20. Only the probe type
    /// passed to the base differs.
    /// </summary>
    [Serializable]
    public class LowAmps60TraceScaleList : TraceScaleList {
        public LowAmps60TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true) {
            Add(new TraceScale(10, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(20, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(40, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(60, TraceScale.Units.A, probeGain, probeOffset));
            SelectedScale = this[20.0];
        }
    }

    [Serializable]
    public class OhmsTraceScaleList : TraceScaleList {
        /// <summary>
        /// Seven decade steps from 40 to 40000000. The tag moves from Ohms to kOhms at 4000 and to
        /// MOhms at 4000000, while the number itself keeps growing tenfold each step.
        /// </summary>
        public OhmsTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_OHMS, true) {
            Add(new TraceScale(40, TraceScale.Units.Ohms, probeGain, probeOffset));
            Add(new TraceScale(400, TraceScale.Units.Ohms, probeGain, probeOffset));
            Add(new TraceScale(4000, TraceScale.Units.kOhms, probeGain, probeOffset));
            Add(new TraceScale(40000, TraceScale.Units.kOhms, probeGain, probeOffset));
            Add(new TraceScale(400000, TraceScale.Units.kOhms, probeGain, probeOffset));
            Add(new TraceScale(4000000, TraceScale.Units.MOhms, probeGain, probeOffset));
            Add(new TraceScale(40000000, TraceScale.Units.MOhms, probeGain, probeOffset));
            // The default, 400000, is the fifth entry and the last one tagged kOhms.
            SelectedScale = this[400000.0];
        }
    }

    /// <summary>
    /// First of four unit variants bound to the 100 pressure probe type. The bar, kgcm2, kPa and
    /// psi classes share this probe type and differ in tag and numbers.
    /// </summary>
    [Serializable]
    public class Pressure100barTraceScaleList : TraceScaleList {
        public Pressure100barTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, false) {
            // The bar and kgcm2 variants use the same 1, 2, 5, 10 numbers; only the unit tag
            // changes.
            Add(new TraceScale(1, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(5, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.bar, probeGain, probeOffset));
            // The default is the top entry, 10.
            SelectedScale = this[10.0];
        }
    }

    [Serializable]
    public class Pressure100kgcm2TraceScaleList : TraceScaleList {
        public Pressure100kgcm2TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, false) {
            Add(new TraceScale(1, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(5, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.kgcm2, probeGain, probeOffset));
            SelectedScale = this[10.0];
        }
    }

    /// <summary>
    /// The kPa variant steps 100, 200, 500, 700, and its default of 700 is again the top entry.
    /// </summary>
    [Serializable]
    public class Pressure100kPaTraceScaleList : TraceScaleList {
        public Pressure100kPaTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, false) {
            Add(new TraceScale(100, TraceScale.Units.kPa, probeGain, probeOffset));
            Add(new TraceScale(200, TraceScale.Units.kPa, probeGain, probeOffset));
            Add(new TraceScale(500, TraceScale.Units.kPa, probeGain, probeOffset));
            Add(new TraceScale(700, TraceScale.Units.kPa, probeGain, probeOffset));
            SelectedScale = this[700.0];
        }
    }

    [Serializable]
    public class Pressure100psiTraceScaleList : TraceScaleList {
        /// <summary>
        /// The psi variant runs from 10 to 100 but defaults to 50, the third of four. The bar,
        /// kgcm2 and kPa variants of this probe all start on their top entry instead.
        /// </summary>
        public Pressure100psiTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, false) {
            Add(new TraceScale(10, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(25, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(50, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.psi, probeGain, probeOffset));
            SelectedScale = this[50.0];
        }
    }

    /// <summary>
    /// The variants for the 5000 pressure probe type follow the same four-unit pattern with larger
    /// numbers.
    /// </summary>
    [Serializable]
    public class Pressure5000barTraceScaleList : TraceScaleList {
        public Pressure5000barTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, false) {
            // The bar and kgcm2 variants share 50, 100, 250, 350, and both default to the top
            // value, 350.
            Add(new TraceScale(50, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(250, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(350, TraceScale.Units.bar, probeGain, probeOffset));
            SelectedScale = this[350.0];
        }
    }

    [Serializable]
    public class Pressure5000kgcm2TraceScaleList : TraceScaleList {
        public Pressure5000kgcm2TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, false) {
            Add(new TraceScale(50, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(250, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(350, TraceScale.Units.kgcm2, probeGain, probeOffset));
            SelectedScale = this[350.0];
        }
    }

    [Serializable]
    public class Pressure5000kPaTraceScaleList : TraceScaleList {
        /// <summary>
        /// Its numbers, 5000 to 35000, are each ten times the matching entry of the 500 probe's kPa
        /// list. The default is the top entry, 35000.
        /// </summary>
        public Pressure5000kPaTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, false) {
            Add(new TraceScale(5000, TraceScale.Units.MPa, probeGain, probeOffset));
            Add(new TraceScale(10000, TraceScale.Units.MPa, probeGain, probeOffset));
            Add(new TraceScale(25000, TraceScale.Units.MPa, probeGain, probeOffset));
            Add(new TraceScale(35000, TraceScale.Units.MPa, probeGain, probeOffset));
            SelectedScale = this[35000.0];
        }
    }

    [Serializable]
    public class Pressure5000psiTraceScaleList : TraceScaleList {
        /// <summary>
        /// The psi variant defaults to 2500, third of four. This follows the psi pattern of the 100
        /// probe rather than the top-entry default used by the other units.
        /// </summary>
        public Pressure5000psiTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, false) {
            Add(new TraceScale(500, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(1000, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(2500, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(5000, TraceScale.Units.psi, probeGain, probeOffset));
            SelectedScale = this[2500.0];
        }
    }

    /// <summary>
    /// The bar and kgcm2 variants for the 500 probe use 5, 10, 25, 35, which is the 5000 probe's
    /// series divided by ten. The default is the top entry, 35.
    /// </summary>
    [Serializable]
    public class Pressure500barTraceScaleList : TraceScaleList {
        public Pressure500barTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, false) {
            Add(new TraceScale(5, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(25, TraceScale.Units.bar, probeGain, probeOffset));
            Add(new TraceScale(35, TraceScale.Units.bar, probeGain, probeOffset));
            SelectedScale = this[35.0];
        }
    }

    [Serializable]
    public class Pressure500kgcm2TraceScaleList : TraceScaleList {
        public Pressure500kgcm2TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, false) {
            Add(new TraceScale(5, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(25, TraceScale.Units.kgcm2, probeGain, probeOffset));
            Add(new TraceScale(35, TraceScale.Units.kgcm2, probeGain, probeOffset));
            SelectedScale = this[35.0];
        }
    }

    [Serializable]
    public class Pressure500kPaTraceScaleList : TraceScaleList {
        /// <summary>
        /// The kPa series, 500 to 3500, is the bar series times 100, and it defaults to its top
        /// entry.
        /// </summary>
        public Pressure500kPaTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, false) {
            Add(new TraceScale(500, TraceScale.Units.kPa, probeGain, probeOffset));
            Add(new TraceScale(1000, TraceScale.Units.kPa, probeGain, probeOffset));
            Add(new TraceScale(2500, TraceScale.Units.kPa, probeGain, probeOffset));
            Add(new TraceScale(3500, TraceScale.Units.kPa, probeGain, probeOffset));
            SelectedScale = this[3500.0];
        }
    }

    [Serializable]
    public class Pressure500psiTraceScaleList : TraceScaleList {
        /// <summary>
        /// The psi variant again defaults below its top: 250 out of a range from 50 to 500.
        /// </summary>
        public Pressure500psiTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, false) {
            Add(new TraceScale(50, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(250, TraceScale.Units.psi, probeGain, probeOffset));
            Add(new TraceScale(500, TraceScale.Units.psi, probeGain, probeOffset));
            SelectedScale = this[250.0];
        }
    }

    /// <summary>
    /// The Fahrenheit and Celsius lists both bind to the same temperature probe type and have five
    /// entries each.
    /// </summary>
    [Serializable]
    public class TemperatureFahrenheitTraceScaleList : TraceScaleList {
        public TemperatureFahrenheitTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE, false) {
            Add(new TraceScale(100, TraceScale.Units.degF, probeGain, probeOffset));
            Add(new TraceScale(200, TraceScale.Units.degF, probeGain, probeOffset));
            Add(new TraceScale(500, TraceScale.Units.degF, probeGain, probeOffset));
            Add(new TraceScale(1000, TraceScale.Units.degF, probeGain, probeOffset));
            Add(new TraceScale(2000, TraceScale.Units.degF, probeGain, probeOffset));
            // The default, 200, is the second entry; the Celsius list below also starts on its
            // second entry, 100.
            SelectedScale = this[200.0];
        }
    }

    [Serializable]
    public class TemperatureCelsiusTraceScaleList : TraceScaleList {
        public TemperatureCelsiusTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE, false) {
            Add(new TraceScale(50, TraceScale.Units.degC, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.degC, probeGain, probeOffset));
            Add(new TraceScale(200, TraceScale.Units.degC, probeGain, probeOffset));
            Add(new TraceScale(500, TraceScale.Units.degC, probeGain, probeOffset));
            Add(new TraceScale(1000, TraceScale.Units.degC, probeGain, probeOffset));
            SelectedScale = this[100.0];
        }
    }

    /// <summary>
    /// Duty cycle in 20 percent steps up to 100, defaulting to the full 100.
    /// </summary>
    [Serializable]
    public class TestLeadDutyCycleTraceScaleList : TraceScaleList {
        public TestLeadDutyCycleTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE, false) {
            Add(new TraceScale(20, TraceScale.Units.Percent, probeGain, probeOffset));
            Add(new TraceScale(40, TraceScale.Units.Percent, probeGain, probeOffset));
            Add(new TraceScale(60, TraceScale.Units.Percent, probeGain, probeOffset));
            Add(new TraceScale(80, TraceScale.Units.Percent, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.Percent, probeGain, probeOffset));
            SelectedScale = this[100.0];
        }
    }

    [Serializable]
    public class TestLeadFrequencyTraceScaleList : TraceScaleList {
        /// <summary>
        /// Twelve frequency entries from 5 to 50000. Entries up to 1000 are tagged Hz and those
        /// from 2000 up are tagged kHz, with the number continuing in the same series.
        /// </summary>
        public TestLeadFrequencyTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY, false) {
            Add(new TraceScale(5, TraceScale.Units.Hz, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.Hz, probeGain, probeOffset));
            Add(new TraceScale(50, TraceScale.Units.Hz, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.Hz, probeGain, probeOffset));
            Add(new TraceScale(250, TraceScale.Units.Hz, probeGain, probeOffset));
            Add(new TraceScale(500, TraceScale.Units.Hz, probeGain, probeOffset));
            Add(new TraceScale(1000, TraceScale.Units.Hz, probeGain, probeOffset));
            Add(new TraceScale(2000, TraceScale.Units.kHz, probeGain, probeOffset));
            Add(new TraceScale(5000, TraceScale.Units.kHz, probeGain, probeOffset));
            Add(new TraceScale(10000, TraceScale.Units.kHz, probeGain, probeOffset));
            Add(new TraceScale(20000, TraceScale.Units.kHz, probeGain, probeOffset));
            Add(new TraceScale(50000, TraceScale.Units.kHz, probeGain, probeOffset));
            // The default, 1000, is the last entry tagged Hz.
            SelectedScale = this[1000.0];
        }
    }

    [Serializable]
    public class TestLeadInjectorPulseWidthTraceScaleList : TraceScaleList {
        /// <summary>
        /// Eight entries: seven tagged ms, from 0.005 to 0.5, then a final 2 tagged s.
        /// </summary>
        public TestLeadInjectorPulseWidthTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH, false) {
            Add(new TraceScale(0.005, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.01, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.025, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.05, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.1, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.25, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.5, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.s, probeGain, probeOffset));
            // Defaults to 0.1, the fifth entry, while the otherwise identical pulse-width list
            // below defaults to 0.5.
            SelectedScale = this[0.1];
        }
    }

    /// <summary>
    /// The dwell lists use three equal steps up to the number in their name and default to that top
    /// value: 20, 40, 60 here and 30, 60, 90 in the 90 list.
    /// </summary>
    [Serializable]
    public class TestLeadMcDwell60TraceScaleList : TraceScaleList {
        public TestLeadMcDwell60TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60, false) {
            Add(new TraceScale(20, TraceScale.Units.Degree, probeGain, probeOffset));
            Add(new TraceScale(40, TraceScale.Units.Degree, probeGain, probeOffset));
            Add(new TraceScale(60, TraceScale.Units.Degree, probeGain, probeOffset));
            SelectedScale = this[60.0];
        }
    }

    [Serializable]
    public class TestLeadMcDwell90TraceScaleList : TraceScaleList {
        public TestLeadMcDwell90TraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90, false) {
            Add(new TraceScale(30, TraceScale.Units.Degree, probeGain, probeOffset));
            Add(new TraceScale(60, TraceScale.Units.Degree, probeGain, probeOffset));
            Add(new TraceScale(90, TraceScale.Units.Degree, probeGain, probeOffset));
            SelectedScale = this[90.0];
        }
    }

    [Serializable]
    public class TestLeadPulseWidthTraceScaleList : TraceScaleList {
        /// <summary>
        /// Same eight entries as the injector pulse-width list; only the probe type and the default
        /// differ.
        /// </summary>
        public TestLeadPulseWidthTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH, false) {
            Add(new TraceScale(0.005, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.01, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.025, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.05, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.1, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.25, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(0.5, TraceScale.Units.ms, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.s, probeGain, probeOffset));
            SelectedScale = this[0.5];
        }
    }

    [Serializable]
    public class TestLeadTraceScaleList : TraceScaleList {
        /// <summary>
        /// Fourteen entries from 0.1 to 1000. The three below 1 are tagged mV and the rest are
        /// tagged V.
        /// </summary>
        public TestLeadTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true) {
            Add(new TraceScale(0.1, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(0.2, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(0.5, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(1, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(5, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(20, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(50, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(200, TraceScale.Units.V, probeGain, probeOffset));
            // The series leaves its 1-2-5 pattern here, with 400 placed before 500.
            Add(new TraceScale(400, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(500, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(1000, TraceScale.Units.V, probeGain, probeOffset));
            // The default, 20, is the eighth of fourteen entries.
            SelectedScale = this[20.0];
        }
    }

    [Serializable]
    public class TestLeadVoltsACrmsTraceScaleList : TraceScaleList {
        /// <summary>
        /// The AC rms list is the first nine entries of the plain volts list, stopping at 50, and
        /// it shares that list's default of 20.
        /// </summary>
        public TestLeadVoltsACrmsTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS, true) {
            Add(new TraceScale(0.1, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(0.2, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(0.5, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(1, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(5, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(20, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(50, TraceScale.Units.V, probeGain, probeOffset));
            SelectedScale = this[20.0];
        }
    }

    [Serializable]
    public class TestLeadVoltsDCaveTraceScaleList : TraceScaleList {
        /// <summary>
        /// The DC average list stops at 200 with eleven entries and passes false to the base,
        /// unlike the plain volts and AC rms lists, which pass true. Its default is again 20.
        /// </summary>
        public TestLeadVoltsDCaveTraceScaleList(float probeGain, float probeOffset) : base(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE, false) {
            Add(new TraceScale(0.1, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(0.2, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(0.5, TraceScale.Units.mV, probeGain, probeOffset));
            Add(new TraceScale(1, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(5, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(20, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(50, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(100, TraceScale.Units.V, probeGain, probeOffset));
            Add(new TraceScale(200, TraceScale.Units.V, probeGain, probeOffset));
            SelectedScale = this[20.0];
        }
    }
}
