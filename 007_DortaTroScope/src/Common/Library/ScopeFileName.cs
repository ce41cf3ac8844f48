/*
 * Builds an underscore-separated name of three segments (hardware code, scope instance code, then
 * a probe or ignition-display detail) from the scope's hardware type, scope type, probe type and
 * sweep. IsFilenameDefault recognizes the "Generic" names that DetermineFileName produces when a
 * default name is requested. The two methods share only the constant strings below and hold no
 * state, so they can be called in any order. Every switch ends in a fallback, so any combination
 * of inputs yields a name.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    internal static class ScopeFileName
    {
        #region Private Fields

        /// <summary>
        /// Goes between the hardware and instance segments; the instance branches append their own
        /// "_" literal, and the fallback scope branch uses this constant a second time.
        /// </summary>
        private const string        m_seperator = "_";

        private const string        m_hardwareTypeLSPI = "LSPI";
        /// <summary>
        /// Codes for the first segment; any hardware type without a case in DetermineFileName gets
        /// m_hardwareTypeOther instead.
        /// </summary>
        private const string        m_hardwareTypeM4 = "M4";
        private const string        m_hardwareTypeM5 = "M5";
        private const string        m_hardwareTypeM6 = "M6";
        private const string        m_hardwareTypeDAQM2 = "DAQM2";
        private const string        m_hardwareTypeOther = "Other";

        /// <summary>
        /// Codes for the second segment, one for each scope-type branch plus "OS" for unmatched
        /// scope types.
        /// </summary>
        private const string        m_instanceLabScope = "LS";
        private const string        m_instanceGraphingMeter = "GM";
        private const string        m_instanceIgnitionScope = "IS";
        private const string        m_instanceDigitalMeter = "DM";
        private const string        m_instanceOther = "OS";

        /// <summary>
        /// Replaces the probe segment when a default name is requested, but only in the lab scope
        /// and graphing meter branches; IsFilenameDefault's list is built from it.
        /// </summary>
        private const string        m_probeDefault = "Generic";
        private const string        m_probeVoltsDC = "VoltsDC";
        private const string        m_probeVoltsACrms = "VoltsACrms";
        private const string        m_probeVoltsDCave = "VoltsDCave";
        private const string        m_probeVacuum100 = "Vacuum100";
        private const string        m_probePressure100 = "Pressure100";
        private const string        m_probePressure500 = "Pressure500";
        private const string        m_probePressure5000 = "Pressure5000";
        private const string        m_probeMT5030Vacuum = "MT5030Vacuum";
        private const string        m_probeMT5030Pressure = "MT5030Pressure";
        private const string        m_probeEEDM506DTemperature = "EEMD506DTemperature";
        private const string        m_probeLowAmps20 = "LowAmps20";
        private const string        m_probeLowAmps40 = "LowAmps40";
        private const string        m_probeLowAmps60 = "LowAmps60";
        private const string        m_probeIgnition = "Ignition";
        private const string        m_probeFrequency = "Frequency";
        private const string        m_probeDwell60 = "Dwell60";
        private const string        m_probeDwell90 = "Dwell90";
        private const string        m_probeInjectorPulseWidth = "InjectorPulseWidth";
        private const string        m_probePulseWidth = "PulseWidth";
        private const string        m_probeDutyCycle = "DutyCycle";
        private const string        m_probeOhms = "Ohms";
        private const string        m_probeDiode = "Diode";
        private const string        m_probeCapacitance = "Capacitance";

        /// <summary>
        /// Third-segment values for the ignition scope, chosen from the sweep type rather than the
        /// probe type.
        /// </summary>
        private const string        m_ignitionParade = "Parade";
        private const string        m_ignitionCylinder = "Cylinder";
        private const string        m_ignitionRaster = "Raster";
        private const string        m_ignitionSuperimposed = "Superimposed";
        private const string        m_ignitionSingleCylinder = "SingleCylinder";
        /// <summary>
        /// Shared fallback for every unmatched probe or sweep case in all branches, and for the
        /// third segment of unknown scope types.
        /// </summary>
        private const string        m_probeOther = "Other";

        #endregion


        #region Internal Methods

        /// <summary>
        /// Returns true only for the eight lab scope and graphing meter "Generic" names of the
        /// DAQM2, M4, M5 and M6 hardware codes.
        /// </summary>
        internal static bool IsFilenameDefault(string filename)
        {
            bool result = false;

            // A null name returns false rather than throwing.
            if (filename != null)
            {
                // String.Equals compares ordinally and is case-sensitive, and the whole name must
                // match. So "M5_GM_Generic" is true, while "m5_gm_generic", "M5_GM_Generic.dat"
                // and "Other_LS_Generic" are false, even though DetermineFileName can produce the
                // last one.
                result = (filename.Equals("DAQM2_LS_Generic") || filename.Equals("DAQM2_GM_Generic") ||
                    filename.Equals("M4_LS_Generic") || filename.Equals("M4_GM_Generic") ||
                    filename.Equals("M5_LS_Generic") || filename.Equals("M5_GM_Generic") ||
                    filename.Equals("M6_LS_Generic") || filename.Equals("M6_GM_Generic"));
            }

            return result;
        }

        /// <summary>
        /// Appends the three segments in order and returns the result. sweep is read only in the
        /// ignition scope branch, so it must not be null there or a NullReferenceException follows;
        /// the other branches ignore it. probeType is ignored by the ignition branch, and
        /// useDefaultFilename is honoured only by the lab scope and graphing meter branches.
        /// </summary>
        internal static string DetermineFileName(bool useDefaultFilename, ScopeHardwareType hardwareType, ScopeType scopeType, TraceProbe.TraceProbeType probeType, Sweep sweep)
        {
            string result;

            switch(hardwareType)
            {
                case ScopeHardwareType.ScopeHardwareType_M4:
                    result = m_hardwareTypeM4;
                    break;

                case ScopeHardwareType.ScopeHardwareType_M5:
                    result = m_hardwareTypeM5;
                    break;

                case ScopeHardwareType.ScopeHardwareType_M6:
                    result = m_hardwareTypeM6;
                    break;

                // The OBDELIA_M2 hardware type is written with the DAQM2 code.
                case ScopeHardwareType.ScopeHardwareType_OBDELIA_M2:
                    result = m_hardwareTypeDAQM2;
                    break;

                // Any other hardware value still yields a name, starting with "Other_".
                default:
                    result = m_hardwareTypeOther;
                    break;
            }

            result += m_seperator;

            switch(scopeType)
            {
                case ScopeType.ScopeType_LabScope:
                   
                    #region LabScope

                    result += m_instanceLabScope + "_";

                    // With a default name requested, probeType is not consulted at all, e.g. M4 +
                    // lab scope gives "M4_LS_Generic".
                    if (useDefaultFilename)
                    {
                        result += m_probeDefault;                    
                    }
                    else
                    {
                        // The lab scope accepts only the volts, vacuum, pressure, low-amps,
                        // ignition and the three listed external-sensor probes. A meter-only probe
                        // such as PROBE_OHMS therefore falls to the default, e.g. M5 + lab scope +
                        // Ohms gives "M5_LS_Other".
                        switch(probeType)
                        {
                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                                result += m_probeVoltsDC;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                                result += m_probeVacuum100;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                                result += m_probePressure100;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                                result += m_probePressure500;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                                result += m_probePressure5000;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                                result += m_probeLowAmps20;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                                result += m_probeLowAmps40;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                                result += m_probeLowAmps60;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_IGNITION:
                                result += m_probeIgnition;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                                result += m_probeMT5030Pressure;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                                result += m_probeMT5030Vacuum;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                                result += m_probeEEDM506DTemperature;
                                break;

                            default:
                                result += m_probeOther;
                                break;
                        }
                    }

                    break;

                    #endregion

                case ScopeType.ScopeType_GraphingMeter:

                    #region GraphingMeter

                    result += m_instanceGraphingMeter + "_";

                    if (useDefaultFilename)
                    {
                        result += m_probeDefault;
                    }
                    else
                    {
                        // The graphing meter accepts a wider set that includes dwell, pulse width,
                        // duty cycle, frequency, AC/DC volt variants and Ohms, but not
                        // PROBE_IGNITION, which becomes "Other" here.
                        switch(probeType)
                        {
                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                                result += m_probeVoltsDC;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                                result += m_probeDwell60;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                                result += m_probeDwell90;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                                result += m_probeInjectorPulseWidth;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                                result += m_probePulseWidth;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                                result += m_probeDutyCycle;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                                result += m_probeFrequency;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                                result += m_probeVoltsACrms;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                                result += m_probeVoltsDCave;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                                result += m_probeVacuum100;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                                result += m_probePressure100;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                                result += m_probePressure500;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                                result += m_probePressure5000;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                                result += m_probeLowAmps20;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                                result += m_probeLowAmps40;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                                result += m_probeLowAmps60;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_OHMS:
                                result += m_probeOhms;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                                result += m_probeMT5030Pressure;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                                result += m_probeMT5030Vacuum;
                                break;

                            case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                                result += m_probeEEDM506DTemperature;
                                break;

                            default:
                                result += m_probeOther;
                                break;
                        }
                    }

                    break;

                    #endregion

                case ScopeType.ScopeType_IgnitionScope:

                    #region IgnitionData

                    // This branch never yields "Generic", whatever useDefaultFilename says, so
                    // ignition names never satisfy IsFilenameDefault.
                    result += m_instanceIgnitionScope + "_";

                    // The display mode comes from the sweep, e.g. M6 with Ignition_Raster_10ms
                    // gives "M6_IS_Raster".
                    switch(sweep.Type)
                    {
                        // The 5 ms and 10 ms variants of each display share one name, so the sweep
                        // length does not appear in the result.
                        case Sweep.SweepType.Ignition_Parade_5ms:
                        case Sweep.SweepType.Ignition_Parade_10ms:
                            result += m_ignitionParade;
                            break;
                
                        case Sweep.SweepType.Ignition_Cylinder_5ms:
                        case Sweep.SweepType.Ignition_Cylinder_10ms:
                            result += m_ignitionCylinder;
                            break;
                
                        case Sweep.SweepType.Ignition_Raster_5ms:
                        case Sweep.SweepType.Ignition_Raster_10ms:
                            result += m_ignitionRaster;
                            break;
                
                        case Sweep.SweepType.Ignition_Superimposed_5ms:
                        case Sweep.SweepType.Ignition_Superimposed_10ms:
                            result += m_ignitionSuperimposed;
                            break;

                        // A plain Time sweep on the ignition scope is named SingleCylinder.
                        case Sweep.SweepType.Time:
                            result += m_ignitionSingleCylinder;
                            break;

                        default:
                            result += m_probeOther;
                            break;
                    }

                    break;

                    #endregion

                case ScopeType.ScopeType_DigitalMeter:

                    #region DigitalMeter

                    result += m_instanceDigitalMeter + "_";

                    // The digital meter ignores useDefaultFilename and always names the probe,
                    // e.g. M4 + Diode gives "M4_DM_Diode"; pressure and ignition probes become
                    // "Other".
                    switch(probeType)
                    {
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                            result += m_probeVoltsDC;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                            result += m_probeVoltsACrms;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                            result += m_probeVoltsDCave;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                            result += m_probeLowAmps20;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                            result += m_probeLowAmps40;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                            result += m_probeLowAmps60;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_OHMS:
                            result += m_probeOhms;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_DIODE:
                            result += m_probeDiode;
                            break;

                        case TraceProbe.TraceProbeType.PROBE_CAPACITANCE:
                            result += m_probeCapacitance;
                            break;

                        default:
                            result += m_probeOther;
                            break;
                    }

                    break;

                    #endregion

                default:
                    // Unknown scope types ignore the probe and sweep, e.g. M4 hardware gives
                    // "M4_OS_Other".
                    result += m_instanceOther + m_seperator + m_probeOther;
                    break;
            }

            // Never null or empty; no path, folder or extension is added.
            return result;
        }

        #endregion
    }
}
