/*
 * Builds a ScopeSettings for one of four scope types and then configures which probes, probe
 * scales and sweeps it supports. CreateScopeSettings picks a sweep list held in a static field for
 * that scope type, built once on first use. It passes that list and a trace count to the
 * ScopeSettings constructor, sets the hardware type and then calls ConfigureScopeSettings. That
 * method runs three steps in order. It enables probes and calibrations per scope type, enables
 * every scale of each probe before turning a few off, and marks sweeps supported before setting
 * per-sweep filter, peak-detect and trace limits by sweep length.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    internal class ScopeSettingsVerus
    {
        /// <summary>
        /// Returns configured settings for the given scope type. Lab scope and graphing meter get
        /// four traces, ignition scope two and digital meter one, and the three unit arguments pass
        /// through unchanged. Each branch builds its sweep list only while the static field is
        /// still null. Every later call for that type, from any instance of this class, therefore
        /// passes the same SweepList object to the constructor.
        /// </summary>
        internal ScopeSettings CreateScopeSettings(
            ScopeHardwareType scopeHardwareType,
            ScopeType scopeType,
            PressureUnits pressureUnits,
            VacuumUnits vacuumUnits,
            TemperatureUnits temperatureUnits)
        {
            // Stays null when scopeType matches none of the four cases, so the hardware-type
            // assignment after the switch then throws NullReferenceException.
            ScopeSettings scopeSettings = null;

            switch (scopeType)
            {
                case ScopeType.ScopeType_LabScope:

                    if (m_labscopeSweepList == null)
                        m_labscopeSweepList = new LabScopeSweepList();

                    //
                    // Create new scope settings, delegating.
                    //
                    scopeSettings = new ScopeSettings(scopeType,
                                          TraceList.TraceCount.Four,
                                          m_labscopeSweepList,
                                          pressureUnits,
                                          vacuumUnits,
                                          temperatureUnits);
                    break;
                case ScopeType.ScopeType_GraphingMeter:
                    if (m_graphingMeterSweepList == null)
                        m_graphingMeterSweepList = new GraphingMeterSweepList();

                    //
                    // Create new scope settings, delegating.
                    //
                    scopeSettings = new ScopeSettings(scopeType,
                                          TraceList.TraceCount.Four,
                                          m_graphingMeterSweepList,
                                          pressureUnits,
                                          vacuumUnits,
                                          temperatureUnits);
                    break;
                case ScopeType.ScopeType_IgnitionScope:
                    if (m_ignitionScopeSweepList == null)
                        m_ignitionScopeSweepList = new IgnitionScopeSweepList();

                    //
                    // Create new scope settings, delegating.
                    //
                    scopeSettings = new ScopeSettings(scopeType,
                                          TraceList.TraceCount.Two,
                                          m_ignitionScopeSweepList,
                                          pressureUnits,
                                          vacuumUnits,
                                          temperatureUnits);
                    break;
                case ScopeType.ScopeType_DigitalMeter:
                    if (m_digitalMeterSweepList == null)
                        m_digitalMeterSweepList = new DigitalMeterSweepList();

                    //
                    // Create new scope settings, delegating.
                    //
                    scopeSettings = new ScopeSettings(scopeType,
                                          TraceList.TraceCount.One,
                                          m_digitalMeterSweepList,
                                          pressureUnits,
                                          vacuumUnits,
                                          temperatureUnits);
                    break;
            }

            // The hardware type is assigned before ConfigureScopeSettings runs, because its probe
            // and scale steps branch on scopeSettings.IsModuleHardwareType().
            scopeSettings.ScopeHardwareType = scopeHardwareType;
            ConfigureScopeSettings(scopeSettings);

            return scopeSettings;
        }

        /// <summary>
        /// Runs probes, then scales, then sweeps, and does nothing for a null argument. Being
        /// internal and separate from creation, it can also be called again on existing settings.
        /// Each call re-enables all scales and rewrites the sweep flags and limits it sets.
        /// </summary>
        internal void ConfigureScopeSettings(ScopeSettings scopeSettings)
        {
            //
            // Ensure the scope settings have been allocated.
            //
            if (scopeSettings != null)
            {
                //
                // Enable the trace probes support.
                //
                EnableSupportedProbes(scopeSettings);
                EnableTraceProbeScales(scopeSettings);
                EnableSupportedSweeps(scopeSettings);
            }
        }

        /// <summary>
        /// Marks, per scope type, which probe types are usable and which of them support
        /// calibration. It only ever passes true, so it adds support and never removes support set
        /// earlier, and a scope type outside the four cases gets nothing enabled here. Lab scope
        /// and ignition scope enable the same nine probes and four calibrations. The graphing meter
        /// enables sixteen probes, plus ohms on module hardware. The digital meter enables eight
        /// probes and two calibrations.
        /// </summary>
        private void EnableSupportedProbes(ScopeSettings scopeSettings)
        {
            switch (scopeSettings.ScopeType)
            {
                case ScopeType.ScopeType_LabScope:

                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_IGNITION, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);

                    //
                    // LabScope only supports these for calibration
                    //
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);

                    break;
                case ScopeType.ScopeType_GraphingMeter:

                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true);

                    // Ohms measurement is added for the graphing meter only on module hardware,
                    // and its calibration further down is guarded by the same check.
                    if (scopeSettings.IsModuleHardwareType()) 
                    {
                        scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_OHMS, true);
                    }

                    //
                    // GraphingMeter only supports these for calibration
                    //
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);

                    if (scopeSettings.IsModuleHardwareType())
                    {
                        scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_OHMS, true);
                    }
                    break;
                // Same nine probes and the same four calibrations as the lab scope case.
                case ScopeType.ScopeType_IgnitionScope:

                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_IGNITION, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);

                    //
                    // IgnitionScope only supports these for calibration
                    //
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_VACUUM_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, true);
                    break;

                case ScopeType.ScopeType_DigitalMeter:
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_OHMS, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_DIODE, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40, true);
                    scopeSettings.Probes.SupportProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60, true);

                    //
                    // DigitalMeter only supports these for calibration
                    //
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_OHMS, true);
                    scopeSettings.Probes.SupportProbeCalibration(TraceProbe.TraceProbeType.PROBE_DIODE, true);
                    break;
            }
        }

        /// <summary>
        /// For every probe that scopeSettings.Probes enumerates, first marks all its scales
        /// supported, then switches chosen ones off by scale value. Test-lead volts loses 500 and
        /// 1000, vacuum loses 30, and ohms loses 40000000 on module hardware. Enabling comes first
        /// so the disables are not overwritten. It also means each call turns back on any other
        /// scale that had been switched off.
        /// </summary>
        protected void EnableTraceProbeScales(ScopeSettings scopeSettings)
        {
            foreach (TraceProbe traceProbe in scopeSettings.Probes)
            {
                switch (traceProbe.Type)
                {
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:

                        EnableAllTraceProbeScales(traceProbe.Scales);
                        // DisableTraceProbeScale ignores null, so if either lookup returns null,
                        // the scales stay as enabled above.
                        DisableTraceProbeScale(traceProbe.Scales[500.0]);
                        DisableTraceProbeScale(traceProbe.Scales[1000.0]);
                        break;

                    case TraceProbe.TraceProbeType.PROBE_VACUUM_100:

                        EnableAllTraceProbeScales(traceProbe.Scales);
                        DisableTraceProbeScale(traceProbe.Scales[30.0]);
                        break;

                    case TraceProbe.TraceProbeType.PROBE_OHMS:

                        EnableAllTraceProbeScales(traceProbe.Scales);

                        // Only on module hardware is the 40000000 ohms scale turned off; on other
                        // hardware every ohms scale remains enabled.
                        if (scopeSettings.IsModuleHardwareType())
                        {
                            DisableTraceProbeScale(traceProbe.Scales[40000000.0]); // GT00073
                        }

                        break;

                    // Every other probe type, such as the low-amps and pressure probes, keeps all
                    // of its scales supported.
                    default:

                        EnableAllTraceProbeScales(traceProbe.Scales);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets IsSupported on each scale by index; an empty list is left unchanged.
        /// </summary>
        protected void EnableAllTraceProbeScales(TraceScaleList scales)
        {
            for (int i = 0; i < scales.Count; i++)
            {
                scales[i].IsSupported = true;
            }
        }

        /// <summary>
        /// Turns a single scale off; a null scale is ignored rather than dereferenced.
        /// </summary>
        protected void DisableTraceProbeScale(TraceScale scale)
        {
            if (scale != null)
            {
                scale.IsSupported = false;
            }
        }

        /// <summary>
        /// Marks the sweeps each scope type offers, matching timed ones by length in seconds and
        /// the ignition user sweeps by SweepType. It then walks every sweep in the list, supported
        /// or not, to set its exclusive-mode flag and its filter, peak-detect and trace limits. The
        /// graphing meter values named here stop at 300 s, so the 3600 s sweep in its list is not
        /// marked supported by this method.
        /// </summary>
        protected void EnableSupportedSweeps(ScopeSettings scopeSettings)
        {
            ScopeType scopeType = scopeSettings.ScopeType;

            switch (scopeType)
            {
                case ScopeType.ScopeType_LabScope:
                    scopeSettings.Sweeps.SupportSweep(0.00005, true);
                    scopeSettings.Sweeps.SupportSweep(0.0001, true);
                    scopeSettings.Sweeps.SupportSweep(0.0002, true);
                    scopeSettings.Sweeps.SupportSweep(0.0005, true);
                    scopeSettings.Sweeps.SupportSweep(0.001, true);
                    scopeSettings.Sweeps.SupportSweep(0.002, true);
                    scopeSettings.Sweeps.SupportSweep(0.005, true);
                    scopeSettings.Sweeps.SupportSweep(0.01, true);
                    scopeSettings.Sweeps.SupportSweep(0.02, true);
                    scopeSettings.Sweeps.SupportSweep(0.05, true);
                    scopeSettings.Sweeps.SupportSweep(0.1, true);
                    scopeSettings.Sweeps.SupportSweep(0.2, true);
                    scopeSettings.Sweeps.SupportSweep(0.5, true);
                    scopeSettings.Sweeps.SupportSweep(1.0, true);
                    scopeSettings.Sweeps.SupportSweep(2.0, true);
                    scopeSettings.Sweeps.SupportSweep(5.0, true);
                    scopeSettings.Sweeps.SupportSweep(10.0, true);
                    scopeSettings.Sweeps.SupportSweep(20.0, true);

                    break;
                case ScopeType.ScopeType_GraphingMeter:
                    scopeSettings.Sweeps.SupportSweep(1.0, true);
                    scopeSettings.Sweeps.SupportSweep(2.0, true);
                    scopeSettings.Sweeps.SupportSweep(5.0, true);
                    scopeSettings.Sweeps.SupportSweep(10.0, true);
                    scopeSettings.Sweeps.SupportSweep(20.0, true);
                    scopeSettings.Sweeps.SupportSweep(30.0, true);
                    scopeSettings.Sweeps.SupportSweep(60.0, true);
                    scopeSettings.Sweeps.SupportSweep(120.0, true);
                    scopeSettings.Sweeps.SupportSweep(180.0, true);
                    scopeSettings.Sweeps.SupportSweep(240.0, true);
                    scopeSettings.Sweeps.SupportSweep(300.0, true);
                    break;
                // The digital meter offers only its single 1 s sweep.
                case ScopeType.ScopeType_DigitalMeter:
                    scopeSettings.Sweeps.SupportSweep(1.0, true);
                    break;
                // Ignition offers the same eighteen timed sweeps as the lab scope. It adds eight
                // user sweeps, identified by SweepType: a 5 ms and a 10 ms form each of parade,
                // cylinder, raster and superimposed.
                case ScopeType.ScopeType_IgnitionScope:
                    scopeSettings.Sweeps.SupportSweep(0.00005, true);
                    scopeSettings.Sweeps.SupportSweep(0.0001, true);
                    scopeSettings.Sweeps.SupportSweep(0.0002, true);
                    scopeSettings.Sweeps.SupportSweep(0.0005, true);
                    scopeSettings.Sweeps.SupportSweep(0.001, true);
                    scopeSettings.Sweeps.SupportSweep(0.002, true);
                    scopeSettings.Sweeps.SupportSweep(0.005, true);
                    scopeSettings.Sweeps.SupportSweep(0.01, true);
                    scopeSettings.Sweeps.SupportSweep(0.02, true);
                    scopeSettings.Sweeps.SupportSweep(0.05, true);
                    scopeSettings.Sweeps.SupportSweep(0.1, true);
                    scopeSettings.Sweeps.SupportSweep(0.2, true);
                    scopeSettings.Sweeps.SupportSweep(0.5, true);
                    scopeSettings.Sweeps.SupportSweep(1.0, true);
                    scopeSettings.Sweeps.SupportSweep(2.0, true);
                    scopeSettings.Sweeps.SupportSweep(5.0, true);
                    scopeSettings.Sweeps.SupportSweep(10.0, true);
                    scopeSettings.Sweeps.SupportSweep(20.0, true);
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Parade_5ms, true); // User Sweep
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Parade_10ms, true); // User Sweep
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Cylinder_5ms, true); // User Sweep
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Cylinder_10ms, true); // User Sweep
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Raster_5ms, true); // User Sweep
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Raster_10ms, true); // User Sweep
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Superimposed_5ms, true); // User Sweep
                    scopeSettings.Sweeps.SupportSweep(Sweep.SweepType.Ignition_Superimposed_10ms, true); // User Sweep
                    break;
            }

           
            // This loop covers every sweep the list enumerates, whatever support flag the switch
            // above left on it.
            foreach (Sweep sweep in scopeSettings.Sweeps)
            {
                // The flag is set true for lab and ignition sweeps and false for graphing and
                // digital meter sweeps, so every call overwrites it either way.
                if (scopeSettings.ScopeType == ScopeType.ScopeType_LabScope || scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                {
                    // LabScope and Ignition Scope used a different filter mode
                    sweep.IsPeakDetectAndFilterExclusive = true;
                }
                else
                {
                    sweep.IsPeakDetectAndFilterExclusive = false;
                }

                // The tiers are tested in ascending order, so a sweep falls into the first bound
                // at or above its length. For example, 0.0002 s fails the 0.00005 and 0.0001 tests
                // and stops at the 0.0002 tier. Sweeps up to 0.0005 s allow no filters and no peak
                // detects. Only the two shortest tiers also cap enabled traces, at one for 50 µs
                // and two for 100 µs.
                if (sweep.Seconds <= 0.00005)
                {
                    sweep.MaxNumberOfFilters = 0;
                    sweep.MaxNumberOfPeakDetects = 0;
                    sweep.MaxNumberOfEnabledTraces = 1;
                }
                else if (sweep.Seconds <= 0.0001)
                {
                    sweep.MaxNumberOfFilters = 0;       // needed if adding 
                    sweep.MaxNumberOfPeakDetects = 0;   // needed if adding 
                    sweep.MaxNumberOfEnabledTraces = 2;  // needed if adding 
                }
                else if (sweep.Seconds <= 0.0002)
                {
                    // The 200 µs tier and the 500 µs tier below leave MaxNumberOfEnabledTraces
                    // untouched, unlike the two shorter tiers.
                    sweep.MaxNumberOfFilters = 0;     // needed if adding 
                    sweep.MaxNumberOfPeakDetects = 0;    // needed if adding 
                }
                else if (sweep.Seconds <= 0.0005)
                {
                    sweep.MaxNumberOfFilters = 0;     // needed if adding 
                    sweep.MaxNumberOfPeakDetects = 0;    // needed if adding 
                }
                else if (sweep.Seconds <= 0.001)
                {
                    // Sweeps longer than 0.0005 s and up to 0.002 s allow two filters, two peak
                    // detects and two of both combined; the 1 ms and 2 ms tiers set identical
                    // values.
                    sweep.MaxNumberOfFilters = 2;     // needed if adding 
                    sweep.MaxNumberOfPeakDetects = 2;    // needed if adding 
                    sweep.MaxNumberOfPeakDetectsAndFilters = 2; // needed if adding 
                }
                else if (sweep.Seconds <= 0.002)
                {
                    sweep.MaxNumberOfFilters = 2;     // needed if adding 
                    sweep.MaxNumberOfPeakDetects = 2;    // needed if adding 
                    sweep.MaxNumberOfPeakDetectsAndFilters = 2; // needed if adding 
                }
                else
                {
                    // Anything longer than 0.002 s only has its peak-detect limit set, to 2, and
                    // keeps whatever filter, combined and trace limits it already had. For
                    // example, the 10 ms default sweep ends here.
                    sweep.MaxNumberOfPeakDetects = 2;
                }
            }

            // After the per-sweep limits, the list itself is capped at two peak detects for every
            // scope type.
            scopeSettings.Sweeps.MaxNumberOfPeakDetects = 2;

        }

        /// <summary>
        /// Shared by all instances and calls. Each field holds one scope type's sweep list, created
        /// by the first CreateScopeSettings call for that type; nothing in this class replaces it
        /// afterwards.
        /// </summary>
        private static SweepList m_labscopeSweepList;
        private static SweepList m_graphingMeterSweepList;
        private static SweepList m_ignitionScopeSweepList;
        private static SweepList m_digitalMeterSweepList;
    }
}
