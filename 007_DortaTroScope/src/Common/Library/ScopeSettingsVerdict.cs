/*
 * Builds a ScopeSettings for a given scope type and then limits it to what that type supports.
 * CreateScopeSettings picks the trace count and a shared sweep list for the type, stamps the
 * hardware type, and hands the result to ConfigureScopeSettings. That method runs five steps in a
 * fixed sequence: it turns filters off on every trace, marks the type's probes (and some probe
 * calibrations) as supported, enables probe scales, marks supported sweeps and sets peak-detect
 * limits, and removes any cylinder trigger. The four sweep lists are static, so all instances of
 * this class share them. Each list is built the first time its scope type is requested.
 */
using Dortatro.Scope.Common.Library;
using System;
using System.Collections.Generic;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// The scope settings evaluator
    /// </summary>
    internal class ScopeSettingsVerdict
    {
        /// <summary>
        /// The LabScope sweep list
        /// </summary>
        private static SweepList m_labscopeSweepList;

        /// <summary>
        /// The GraphingMeter sweep list
        /// </summary>
        private static SweepList m_graphingMeterSweepList;

        /// <summary>
        /// The IgnitionScope sweep list
        /// </summary>
        private static SweepList m_ignitionScopeSweepList;

        /// <summary>
        /// The DigitalMeter sweep list
        /// </summary>
        private static SweepList m_digitalMeterSweepList;

        /// <summary>
        /// Creates the scope settings for the specified scope type to be compatible with the hardware, 
        /// with units as specified
        /// </summary>
        /// <param name="scopeHardwareType">The ScopeHardwareType to generate a compatible ScopeSettings for</param>
        /// <param name="scopeType">The ScopeType to generate a compatible ScopeSettings for</param>
        /// <param name="pressureUnits">The pressure units preference to be set in the ScopeSettings just generated.</param>
        /// <param name="vacuumUnits">The vacuum units preference to be set in the ScopeSettings just generated.</param>
        /// <param name="temperatureUnits">The temperature units preference to be set in the ScopeSettings just generated.</param>
        internal ScopeSettings CreateScopeSettings(ScopeHardwareType scopeHardwareType, ScopeType scopeType, PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits)
        {
            // Stays null until one of the four scope-type cases below assigns it.
            ScopeSettings scopeSettings = null;

            // LabScope and IgnitionScope get two traces. GraphingMeter and DigitalMeter get one.
            // Each type gets its own sweep list.
            switch (scopeType)
            {
                case ScopeType.ScopeType_LabScope:
                    // The list is created lazily, only on first request. After that, the same
                    // static instance is passed to every ScopeSettings built for this scope type,
                    // by any instance of this class.
                    if (m_labscopeSweepList == null)
                    {
                        m_labscopeSweepList = new LabScopeSweepList();
                    }
                    // The unit preferences are passed straight through to the ScopeSettings
                    // constructor. This class does not check or convert them.
                    scopeSettings = new ScopeSettings(scopeType, TraceList.TraceCount.Two, m_labscopeSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;

                case ScopeType.ScopeType_GraphingMeter:
                    if (m_graphingMeterSweepList == null)
                    {
                        m_graphingMeterSweepList = new GraphingMeterSweepList();
                    }
                    scopeSettings = new ScopeSettings(scopeType, TraceList.TraceCount.One, m_graphingMeterSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;

                case ScopeType.ScopeType_IgnitionScope:
                    if (m_ignitionScopeSweepList == null)
                    {
                        m_ignitionScopeSweepList = new IgnitionScopeSweepList();
                    }
                    // IgnitionScope gets its own sweep list here. EnableSupportedSweeps marks none
                    // of its sweeps as supported, but it does apply the peak-detect limit to them.
                    scopeSettings = new ScopeSettings(scopeType, TraceList.TraceCount.Two, m_ignitionScopeSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;

                case ScopeType.ScopeType_DigitalMeter:
                    if (m_digitalMeterSweepList == null)
                    {
                        m_digitalMeterSweepList = new DigitalMeterSweepList();
                    }
                    scopeSettings = new ScopeSettings(scopeType, TraceList.TraceCount.One, m_digitalMeterSweepList, pressureUnits, vacuumUnits, temperatureUnits);
                    break;
            }

            // The hardware type is set before ConfigureScopeSettings runs, so the object is
            // complete when its supported features are set.
            scopeSettings.ScopeHardwareType = scopeHardwareType;
            // This is the same configuration pass that callers can also run on their own
            // ScopeSettings objects.
            ConfigureScopeSettings(scopeSettings);

            return scopeSettings;
        }

        /// <summary>
        /// configure the scope settings
        /// </summary>
        /// <param name="scopeSettings">The scope settings</param>
        internal void ConfigureScopeSettings(ScopeSettings scopeSettings)
        {
            // A null argument is ignored, and none of the five steps run.
            if (scopeSettings != null)
            {
                // Support filters
                DisableFilterSupport(scopeSettings.Traces);

                // Support probes
                EnableSupportedProbes(scopeSettings);

                // Support scales
                EnableTraceProbeScales(scopeSettings);

                // Support sweeps
                EnableSupportedSweeps(scopeSettings);

                // Remove the cylinder trigger
                DeleteCylinderTrigger(scopeSettings);
            }
        }

        /// <summary>
        /// Don't support filters (by default)
        /// </summary>
        /// <param name="traces">The traces</param>
        protected void DisableFilterSupport(TraceList traces)
        {
            // Null traces are skipped. When the list is empty, nothing changes.
            if (traces != null)
            {
                foreach (Trace trace in traces)
                {
                    // Every trace is marked as not supporting a filter. There is no scope-type
                    // exception here.
                    trace.IsSupportedFilter = false;
                }
            }
        }

        /// <summary>
        /// Support the probes of the scope type
        /// </summary>
        /// <param name="scopeSettings">The scope settings</param>
        protected void EnableSupportedProbes(ScopeSettings scopeSettings)
        {
            // Each call passes true and none passes false, so this method only adds support and
            // never removes it. IgnitionScope, and any type not listed, gets no probe support from
            // this method.
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:

                    // LabScope gets twelve probes, including the ignition probe. It does not get
                    // the frequency, pulse-width or duty-cycle test-lead modes.
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_IGNITION, true);

                    // Only the four vacuum and pressure probes are marked as supporting
                    // calibration. The MT5030 vacuum and pressure probes are marked as supported
                    // but not as calibratable.
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);
                    break;

                case ScopeType.ScopeType_GraphingMeter:

                    // GraphingMeter gets fourteen probes. These include the frequency, pulse-width
                    // and duty-cycle test-lead modes, but not the ignition probe.
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE, true);

                    // GraphingMeter uses the same calibration set as LabScope: the four vacuum and
                    // pressure probes.
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);
                    break;

                case ScopeType.ScopeType_DigitalMeter:

                    // DigitalMeter gets eight probes. These are the meter functions (AC RMS volts,
                    // ohms, diode, capacitance) plus test-lead volts and the three low-amp probes.
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_OHMS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_DIODE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_CAPACITANCE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true);

                    // For DigitalMeter, calibration is supported only for ohms and diode.
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_OHMS, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_DIODE, true);
                    break;
                case ScopeType.ScopeType_IgnitionScope:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Support all trace probe scales, except Test Lead Volts 400V and the 30 scale of Vacuum 100
        /// </summary>
        /// <param name="scopeSettings">The scope settings</param>
        protected void EnableTraceProbeScales(ScopeSettings scopeSettings)
        {
            // The loop visits every probe in the collection, not only the ones marked as supported
            // above. Every probe's scales are enabled.
            foreach (TraceProbe traceProbe in scopeSettings.Probes)
            {
                switch (traceProbe.Type)
                {
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:

                        // All scales must be enabled before the 400 scale is disabled. If the
                        // order were reversed, the 400 scale would be switched back on.
                        EnableAllTraceProbeScales(traceProbe.Scales);

                        // Test Lead Volts 400V is not supported
                        DisableTraceProbeScale(traceProbe.Scales[400d]);
                        break;
                    case TraceProbe.TraceProbeType.PROBE_VACUUM_100:

                        // The same enable-then-disable order applies here. Only the 30 scale of
                        // this probe ends up unsupported.
                        EnableAllTraceProbeScales(traceProbe.Scales);

                        DisableTraceProbeScale(traceProbe.Scales[30d]);
                        break;
                    default:

                        // Every other probe type keeps all of its scales.
                        EnableAllTraceProbeScales(traceProbe.Scales);
                        break;
                }
            }
        }

        /// <summary>
        /// Support all probe scales
        /// </summary>
        /// <param name="scales">The trace probe scales</param>
        protected void EnableAllTraceProbeScales(TraceScaleList scales)
        {
            // The scales are walked by index, and each one is set to supported. An empty list
            // leaves nothing to change.
            for (int index = 0; index < scales.Count; index++)
            {
                scales[index].IsSupported = true;
            }
        }

        /// <summary>
        /// Disable a scale
        /// </summary>
        protected void DisableTraceProbeScale(TraceScale scale)
        {
            // The null check allows a value lookup that finds no scale. In that case, nothing is
            // changed.
            if (scale != null)
            {
                scale.IsSupported = false;
            }
        }

        /// <summary>
        /// Support the sweeps of the scope type
        /// </summary>
        /// <param name="scopeSettings">The scope settings</param>
        protected void EnableSupportedSweeps(ScopeSettings scopeSettings)
        {
            // Values are passed as doubles and matched against the sweep list. IgnitionScope, and
            // any type not listed, gets no SupportSweep call.
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:
                    // LabScope gets eighteen sweeps in a 1-2-5 sequence, from 0.00005 to 20.
                    scopeSettings.Sweeps.SupportSweep(.00005, true);
                    scopeSettings.Sweeps.SupportSweep(.0001, true);
                    scopeSettings.Sweeps.SupportSweep(.0002, true);
                    scopeSettings.Sweeps.SupportSweep(.0005, true);
                    scopeSettings.Sweeps.SupportSweep(.001, true);
                    scopeSettings.Sweeps.SupportSweep(.002, true);
                    scopeSettings.Sweeps.SupportSweep(.005, true);
                    scopeSettings.Sweeps.SupportSweep(.01, true);
                    scopeSettings.Sweeps.SupportSweep(.02, true);
                    scopeSettings.Sweeps.SupportSweep(.05, true);
                    scopeSettings.Sweeps.SupportSweep(.1, true);
                    scopeSettings.Sweeps.SupportSweep(.2, true);
                    scopeSettings.Sweeps.SupportSweep(.5, true);
                    scopeSettings.Sweeps.SupportSweep(1d, true);
                    scopeSettings.Sweeps.SupportSweep(2d, true);
                    scopeSettings.Sweeps.SupportSweep(5d, true);
                    scopeSettings.Sweeps.SupportSweep(10d, true);
                    scopeSettings.Sweeps.SupportSweep(20d, true);
                    break;
                case ScopeType.ScopeType_GraphingMeter:
                    // GraphingMeter gets twelve sweeps, from 1 to 3600. The longer steps are 30,
                    // 60, 120, 180, 240, 300 and 3600.
                    scopeSettings.Sweeps.SupportSweep(1d, true);
                    scopeSettings.Sweeps.SupportSweep(2d, true);
                    scopeSettings.Sweeps.SupportSweep(5d, true);
                    scopeSettings.Sweeps.SupportSweep(10d, true);
                    scopeSettings.Sweeps.SupportSweep(20d, true);
                    scopeSettings.Sweeps.SupportSweep(30d, true);
                    scopeSettings.Sweeps.SupportSweep(60d, true);
                    scopeSettings.Sweeps.SupportSweep(120d, true);
                    scopeSettings.Sweeps.SupportSweep(180d, true);
                    scopeSettings.Sweeps.SupportSweep(240d, true);
                    scopeSettings.Sweeps.SupportSweep(300d, true);
                    scopeSettings.Sweeps.SupportSweep(3600d, true);
                    break;
                case ScopeType.ScopeType_DigitalMeter:
                    // DigitalMeter gets only the 1 sweep.
                    scopeSettings.Sweeps.SupportSweep(1d, true);
                    break;
            }

            // This pass runs for IgnitionScope as well, even though it gets no supported sweeps
            // above.
            if (scopeSettings.ScopeType == ScopeType.ScopeType_LabScope || scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
            {
                // Every sweep in the list is checked, whether or not it was marked as supported.
                foreach (Sweep sweep in scopeSettings.Sweeps)
                {
                    // For example, the LabScope sweeps 0.00005 and 0.0001 meet this test and get
                    // zero peak detects. The 0.0002 sweep does not meet it and keeps its existing
                    // limit. The comparison is inclusive, so exactly 0.0001 is included.
                    if (sweep.Seconds <= .0001)
                    {
                        // Zero sets the maximum number of peak detects for these fastest sweeps to
                        // none.
                        sweep.MaxNumberOfPeakDetects = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Remove the cylinder trigger
        /// </summary>
        /// <param name="scopeSettings">The scope settings</param>
        protected void DeleteCylinderTrigger(ScopeSettings scopeSettings)
        {
            // The property is read once, and the same object is passed to Remove.
            Trigger cylinderTrigger = scopeSettings.Triggers.CylinderTrigger;

            // If no cylinder trigger is present, the trigger list is left unchanged.
            if (cylinderTrigger != null)
            {
                scopeSettings.Triggers.Remove(cylinderTrigger);
            }
        }
    }
}
