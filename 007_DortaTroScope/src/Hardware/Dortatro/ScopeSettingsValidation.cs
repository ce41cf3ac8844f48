/*
 * Turns one ScopeSettings object into the channel, range, sweep, trigger and ignition values that
 * the LabScopeApi and Cpld types take, and exposes them through properties. All of the work is
 * done in the constructor. It rejects null settings and hardware that is not a module type, and
 * maps each trace to a hardware channel index. It then fills the per-channel arrays and
 * colour-named fields for enabled traces, picks a sweep, and derives the trigger and ignition
 * parameters, in that order. The protected helpers are lookup tables and nearest-match searches
 * that the constructor calls; the sweep search and several lookups throw when no setting fits.
 * Equals compares two results field by field, so callers can tell whether new settings change what
 * the hardware would receive.
 */
using System;
using System.Windows.Forms;

using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Hardware.Dortatro
{
    /// <summary>
    /// Holds the hardware-ready form of one settings snapshot. Only Trig_cyl, ScaleRedDmmOhms and
    /// UpdateTimeInterval have setters; every other value comes from the constructor or a field
    /// initializer.
    /// </summary>
    public class ScopeSettingsValidation
    {
        #region Global Declarations

        /// <summary>
        /// Volts range that VoltsToHardwareScale puts in place of the requested value for duty
        /// cycle, frequency, pulse width and dwell test leads. A value of 50 matches the Volts50
        /// range exactly.
        /// </summary>
        private const float DEFAULT_CALCULATED_CHANNEL_SCALE = 50;
        /// <summary>
        /// Substituted only for the injector pulse width lead, so that lead's range can be changed
        /// without touching the other pulse-type leads.
        /// </summary>
        private const float DEFAULT_CALCULATED_INJ_PW_CHANNEL_SCALE = 50;
        private const float DEFAULT_CHANNEL_SCALE_VOLTS = 400;
        private const float DEFAULT_CHANNEL_SCALE_OHMS = 400;
        private const float DEFAULT_CHANNEL_SCALE_AMPS = 400;
        /// <summary>
        /// Volts range forced for the vacuum and pressure probes, whatever the trace's full scale
        /// is. A value of 5 selects Volts5.
        /// </summary>
        private const float DEFAULT_CHANNEL_SCALE_PRESSURE = 5;

        private LabScopeApi.Trig_Mode m_trig_mode = new LabScopeApi.Trig_Mode();
        /// <summary>
        /// Mode and colour bits per channel, indexed 0 to 3. The constructor overwrites an entry
        /// only for an enabled trace. A disabled or unmapped channel keeps its default: Amplitude
        /// alone for channel 0, and Amplitude combined with Green, with Blue, or with both Green
        /// and Blue for channels 1 to 3.
        /// </summary>
        private LabScopeApi.ChanX_Config[] m_configs = new LabScopeApi.ChanX_Config[] { LabScopeApi.ChanX_Config.Amplitude, LabScopeApi.ChanX_Config.Green | LabScopeApi.ChanX_Config.Amplitude, LabScopeApi.ChanX_Config.Blue | LabScopeApi.ChanX_Config.Amplitude, LabScopeApi.ChanX_Config.Green | LabScopeApi.ChanX_Config.Blue | LabScopeApi.ChanX_Config.Amplitude };
        private LabScopeApi.Channel m_trig_channel = LabScopeApi.Channel.C1;
        private float m_trig_level = 0;
        /// <summary>
        /// Fix30s lasts only until construction ends. Every constructor path either assigns a
        /// sweep, from the ignition switch or from SecondsToSweep, or throws.
        /// </summary>
        private LabScopeApi.Sweep m_sweep = LabScopeApi.Sweep.Fix30s;
        private LabScopeApi.Slope m_trig_slope;
        private LabScopeApi.Cylinder m_trig_cyl = LabScopeApi.Cylinder.Cyl_01;
        /// <summary>
        /// Auto-trigger delay sent to the hardware. It is 5000 in Auto trigger mode and 0 in Normal
        /// mode, and also 0 for cylinder triggering on ignition sweeps and when there is no trigger
        /// source.
        /// </summary>
        private ushort m_trig_auto_delay = 0;
        private ushort m_engine_stroke = 0;
        /// <summary>
        /// Holds 0, 1 or 2 as decoded by GetPolarity from the firing order and the polarity string.
        /// </summary>
        private ushort m_polarity_cylinder1 = 0;
        private string m_polarity;
        private LabScopeApi.Ign_Type m_ignition_type = LabScopeApi.Ign_Type.Conventional;
        private LabScopeApi.Cylinder m_num_cylinders = LabScopeApi.Cylinder.Cyl_01;
        private LabScopeApi.Slope m_pulse_slope1 = LabScopeApi.Slope.Slope_Falling;
        private LabScopeApi.Slope m_pulse_slope2 = LabScopeApi.Slope.Slope_Falling;
        /// <summary>
        /// Threshold pairs taken from ThresholdValue1 and ThresholdValue2. The 1A/1B pair comes
        /// from channel 0 and the 2A/2B pair from channel 1. Channels 2 and 3 have no thresholds,
        /// pulse slopes or pulse scale.
        /// </summary>
        private float m_pulse_threshold_1A = 0;
        private float m_pulse_threshold_2A = 0;
        private float m_pulse_threshold_1B = 0;
        private float m_pulse_threshold_2B = 0;
        /// <summary>
        /// Pulse scale for channels 0 and 1 as computed by SetPulseScale. The default of 40 is also
        /// what SetPulseScale returns for probe types without a rule of their own.
        /// </summary>
        private ushort m_pulse_scale1 = 40;
        private ushort m_pulse_scale2 = 40;
        /// <summary>
        /// AC coupling stays on any channel whose trace is disabled or unmapped. ChannelCoupling
        /// replaces it only for enabled traces.
        /// </summary>
        private Cpld.ScopeCoupling m_couplingYellow = Cpld.ScopeCoupling.Ac;
        private Cpld.ScopeCoupling m_couplingGreen = Cpld.ScopeCoupling.Ac;
        private Cpld.ScopeCoupling m_couplingBlue = Cpld.ScopeCoupling.Ac;
        private Cpld.ScopeCoupling m_couplingRed = Cpld.ScopeCoupling.Ac;
        /// <summary>
        /// Hardware volts ranges chosen by VoltsToHardwareScale for each colour channel. A channel
        /// that is never filled keeps Volts400, matching the 400 preloaded in the hardware full
        /// scale array.
        /// </summary>
        private Cpld.ScopeScale m_scaleYellow = Cpld.ScopeScale.Volts400;
        private Cpld.ScopeScale m_scaleGreen = Cpld.ScopeScale.Volts400;
        private Cpld.ScopeScale m_scaleBlue = Cpld.ScopeScale.Volts400;
        private Cpld.ScopeScale m_scaleRed = Cpld.ScopeScale.Volts400;
        /// <summary>
        /// DSP ohms range for the red channel, with one field per hardware family. The M4 field is
        /// written only on M4 hardware, and the M5 field only on M5 or M6. Both are written only
        /// when channel 3 carries an enabled trace.
        /// </summary>
        private Cpld.DspOhmsScaleM4 m_scaleRedDspOhmsM4;
        private Cpld.DspOhmsScaleM5 m_scaleRedDspOhmsM5;
        /// <summary>
        /// Full scale actually selected, in hardware units, for each channel. It is normally the
        /// volts value of the chosen ScopeScale. On M4/M5/M6 with an ohms probe on channel 3, it is
        /// the ohms value of the chosen DSP range. Exposed as FullScaleVolts.
        /// </summary>
        private float[] m_fullScaleHardwareValue = new float[] { 400, 400, 400, 400 };
        /// <summary>
        /// Full scale the user asked for on each trace, copied without change; exposed as
        /// FullScale.
        /// </summary>
        private float[] m_fullScaleTraceValue = new float[] { 400, 400, 400, 400 };
        /// <summary>
        /// The constructor writes 1 and 0 for each enabled channel. The trace's own gain and offset
        /// enter only through desiredVolts and the converted trigger level.
        /// </summary>
        private float[] m_probeGains = new float[] { 1, 1, 1, 1 };
        private float[] m_probeOffsets = new float[] { 0, 0, 0, 0 };
        private double m_triggerDelayValue = 0;
        /// <summary>
        /// Length in seconds of the sweep actually chosen, for example 0.005 for the 5 ms ignition
        /// sweeps.
        /// </summary>
        private double m_enumeratedSweepTime;
        private double m_updateTimeInterval;
        private Cpld.DmmScale m_scaleRedDmmOhms;
        private bool[] m_isCalculatedProbes = new bool[] { false, false, false, false };
        /// <summary>
        /// Position, 0 to 5, of the chosen DSP ohms range within its list. It stays 0 unless an
        /// enabled ohms probe sits on channel 3.
        /// </summary>
        private int m_ohmsLeadResistanceIndex = 0;
        /// <summary>
        /// Decimal places per channel from GetTracePrecision. The value can be zero or negative for
        /// large ohms and frequency scales, and channels that are never filled keep 2.
        /// </summary>
        private int[] m_channelPrecisions = new int[] { 2, 2, 2, 2 };
        private ScopeType m_scopeType = ScopeType.ScopeType_LabScope;
        /// <summary>
        /// Written for each mapped channel; channels missing from the map stay false.
        /// </summary>
        private bool[] m_enabled = new bool[4];
        private ScopeHardwareType m_scopeHardwareType = ScopeHardwareType.ScopeHardwareType_Undefined;
        private TraceProbe.TraceProbeType[] m_ProbeTypes = new TraceProbe.TraceProbeType[4];
        /// <summary>
        /// Either 1 or 2 for ignition sweeps, otherwise the number of traces in the settings,
        /// whether enabled or not.
        /// </summary>
        private int m_numberOfChannelsInUse = 0;

        // Key = Channel Index (0,1,2,3) assigned to the scope hardware.
        // Value = TraceID(1,2,3,4)
        private System.Collections.Generic.Dictionary<int, int> m_channelIndexToTraceId = new System.Collections.Generic.Dictionary<int, int>();

        #endregion
        /// <summary>
        /// Builds the channel map first, because the per-channel pass and NumberOfChannels both
        /// rest on it. It then fills the channels, the sweep, the trigger and the ignition values
        /// in turn. Any unsupported setting throws, so a caller never receives a partly filled
        /// object.
        /// </summary>
        public ScopeSettingsValidation(ScopeSettings scopeSettings)
        {
            if (scopeSettings != null)
            {
                // Captured once so the exception messages below can name this method.
                var currentMethod = new System.Diagnostics.StackFrame().GetMethod();

                // Settings whose IsModuleHardwareType is false are rejected before any trace,
                // sweep or trigger data is read.
                if (scopeSettings.IsModuleHardwareType() == false)
                {
                    throw new Exception("Invalid scopehardware type");
                }

                m_scopeHardwareType = scopeSettings.ScopeHardwareType;
                m_scopeType = scopeSettings.ScopeType;

                // We're setting the determineation of the correct trace in ZoomedTraceController.UpdateTraces().
                // When we are in M4/5/6 the traces from 1 -> 4 needs to be reordered 1,2,4,3

                // Scope Start Here
                if (scopeSettings.Sweep.IsIgnitionSweep())
                {
                    // Ignition sweeps use fixed channels regardless of the trace list. Waste spark
                    // maps channels 0 and 1 to traces 1 and 2, and every other ignition type maps
                    // only channel 0 to trace 1.
                    if (scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
                    {
                        m_numberOfChannelsInUse = 2;

                        // Yellow = Trace 1
                        m_channelIndexToTraceId.Add(0, 1);
                        // Blue = Trace 2
                        m_channelIndexToTraceId.Add(1, 2);
                    }
                    else
                    {
                        m_numberOfChannelsInUse = 1;

                        // Yellow = Trace 1
                        m_channelIndexToTraceId.Add(0, 1);
                    }
                }
                else
                {
                    // Outside ignition sweeps every trace counts as in use, and each one gets an
                    // entry in the map even if it is disabled.
                    m_numberOfChannelsInUse = scopeSettings.Traces.Count;

                    foreach (Trace trace in scopeSettings.Traces)
                    {
                        // Trace ids start at 1 and channel indices at 0, so trace 2 lands on index
                        // 1.
                        int channelIndex = trace.Id.Value - 1;

                        // All hardware modules 4/5/6 has 3 channels internally, Voltage and Red share the same CPLD. Lab scope has 4 CPLD.
                        if (IsModuleHardwareType())
                        {
                            // On module hardware, ohms and diode traces go to index 3, the red
                            // channel, whatever their id. An ohms probe on trace 3 therefore maps
                            // index 3 to trace 3. Dictionary.Add throws when a second trace lands
                            // on an index already taken, such as trace 4 next to that ohms trace.
                            if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS ||
                                trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                            {
                                channelIndex = 3;
                            }
                        }

                        m_channelIndexToTraceId.Add(channelIndex, trace.Id.Value);
                    }
                }

                // Cleared before the pass below, which sets the flag only for enabled channels.
                for (int i = 0; i < m_isCalculatedProbes.Length; i++)
                {
                    m_isCalculatedProbes[i] = false;
                }

                // Runs once per mapped channel, and the switch on the index decides which colour
                // fields the trace feeds. Indices above 3, which come from trace ids above 4,
                // reach the default branch and throw.
                foreach (int channelIndex in m_channelIndexToTraceId.Keys)
                {
                    TraceId traceId = new TraceId(m_channelIndexToTraceId[channelIndex]);

                    // Looked up by the trace id stored in the map, so a trace moved to index 3 is
                    // still read from its own entry.
                    Trace trace = scopeSettings.Traces[traceId];
                    float desiredVolts;

                    switch (channelIndex)
                    {
                        case 0:
                            // A disabled trace leaves every field of its channel at the default.
                            // Only m_enabled is written for it, after the switch.
                            if (trace.Enabled.Value == true)
                            {
                                m_isCalculatedProbes[channelIndex] = trace.Probe.IsCalculatedProbe();
                                m_configs[channelIndex] = ChannelConfig(trace, LabScopeApi.ChanX_Config.Yellow);
                                m_pulse_threshold_1A = trace.ThresholdValue1.Value;
                                m_pulse_threshold_1B = trace.ThresholdValue2.Value;
                                // A Down threshold slope gives a falling pulse edge, and any other
                                // slope value is treated as rising.
                                m_pulse_slope1 = (trace.ThresholdSlope.Slope == ThresholdSlope.ThresholdSlopeType.Down) ? LabScopeApi.Slope.Slope_Falling : LabScopeApi.Slope.Slope_Rising;
                                m_couplingYellow = ChannelCoupling(trace);

                                // The requested hardware volts are the trace full scale divided by
                                // the probe gain, plus the probe offset. Full scale 100 with gain
                                // 10 and offset 0 asks for 10 V, which VoltsToHardwareScale maps
                                // to Volts10 unless the probe type replaces the request.
                                desiredVolts = (float)trace.Scale.FullScaleValue / trace.Probe.Gain + trace.Probe.Offset;
                                // Writes the chosen range to m_scaleYellow and its volts value to
                                // slot 0 of the hardware full scale array.
                                VoltsToHardwareScale(trace, desiredVolts, out m_fullScaleHardwareValue[channelIndex], out m_scaleYellow);
                                m_fullScaleTraceValue[channelIndex] = (float)trace.Scale.FullScaleValue;
                                m_probeGains[channelIndex] = 1;
                                m_probeOffsets[channelIndex] = 0;
                                // Only channels 0 and 1 carry a pulse scale, and this one is
                                // exposed as Pulse_Scale_1.
                                m_pulse_scale1 = SetPulseScale(trace);
                                m_ProbeTypes[channelIndex] = trace.Probe.Type;
                                m_channelPrecisions[channelIndex] = GetTracePrecision(scopeSettings, trace);
                            }
                            break;
                        case 1:
                            if (trace.Enabled.Value == true)
                            {
                                m_isCalculatedProbes[channelIndex] = trace.Probe.IsCalculatedProbe();
                                // Green follows the same steps as yellow and feeds the second
                                // threshold pair, pulse slope and pulse scale.
                                m_configs[channelIndex] = ChannelConfig(trace, LabScopeApi.ChanX_Config.Green);
                                m_pulse_threshold_2A = trace.ThresholdValue1.Value;
                                m_pulse_threshold_2B = trace.ThresholdValue2.Value;
                                m_pulse_slope2 = (trace.ThresholdSlope.Slope == ThresholdSlope.ThresholdSlopeType.Down) ? LabScopeApi.Slope.Slope_Falling : LabScopeApi.Slope.Slope_Rising;
                                m_couplingGreen = ChannelCoupling(trace);

                                desiredVolts = (float)trace.Scale.FullScaleValue / trace.Probe.Gain + trace.Probe.Offset;
                                VoltsToHardwareScale(trace, desiredVolts, out m_fullScaleHardwareValue[channelIndex], out m_scaleGreen);
                                m_fullScaleTraceValue[channelIndex] = (float)trace.Scale.FullScaleValue;
                                m_probeGains[channelIndex] = 1;
                                m_probeOffsets[channelIndex] = 0;
                                m_pulse_scale2 = SetPulseScale(trace);
                                m_ProbeTypes[channelIndex] = trace.Probe.Type;
                                m_channelPrecisions[channelIndex] = GetTracePrecision(scopeSettings, trace);
                            }
                            break;
                        // Blue takes the range, coupling and precision steps but has no
                        // thresholds, slopes or pulse scale.
                        case 2:
                            if (trace.Enabled.Value == true)
                            {
                                m_isCalculatedProbes[channelIndex] = trace.Probe.IsCalculatedProbe();
                                m_configs[channelIndex] = ChannelConfig(trace, LabScopeApi.ChanX_Config.Blue);
                                m_couplingBlue = ChannelCoupling(trace);

                                desiredVolts = (float)trace.Scale.FullScaleValue / trace.Probe.Gain + trace.Probe.Offset;
                                VoltsToHardwareScale(trace, desiredVolts, out m_fullScaleHardwareValue[channelIndex], out m_scaleBlue);
                                m_fullScaleTraceValue[channelIndex] = (float)trace.Scale.FullScaleValue;
                                m_probeGains[channelIndex] = 1;
                                m_probeOffsets[channelIndex] = 0;
                                m_ProbeTypes[channelIndex] = trace.Probe.Type;
                                m_channelPrecisions[channelIndex] = GetTracePrecision(scopeSettings, trace);
                            }
                            break;
                        case 3:
                            if (trace.Enabled.Value == true)
                            {
                                m_isCalculatedProbes[channelIndex] = trace.Probe.IsCalculatedProbe();
                                m_configs[channelIndex] = ChannelConfig(trace, LabScopeApi.ChanX_Config.Red);
                                m_couplingRed = ChannelCoupling(trace);

                                desiredVolts = (float)trace.Scale.FullScaleValue / trace.Probe.Gain + trace.Probe.Offset;
                                // The volts range is chosen first for every red trace. For an ohms
                                // probe the request is 2 V, so m_scaleRed becomes Volts2. On
                                // M4/M5/M6 the ohms search below then overwrites slot 3 of the
                                // hardware full scale array with an ohms value, while m_scaleRed
                                // keeps its volts choice.
                                VoltsToHardwareScale(trace, desiredVolts, out m_fullScaleHardwareValue[channelIndex], out m_scaleRed);

                                if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4)
                                {
                                    if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS)
                                    {
                                        // The same formula is used again, with the result read as
                                        // ohms. Full scale 800 with gain 1 and offset 0 asks for
                                        // 800 ohms, which gives Ohms1k and lead resistance index
                                        // 1.
                                        desiredVolts = (float)trace.Scale.FullScaleValue / trace.Probe.Gain + trace.Probe.Offset;
                                        DspOhmsToHardwareScale(desiredVolts, out m_fullScaleHardwareValue[channelIndex], out m_scaleRedDspOhmsM4);

                                        // The lead resistance index is the position of the chosen
                                        // range in the list from 50 ohms to 10 M, numbered 0 to 5.
                                        // Any other range falls back to 0.
                                        switch (m_scaleRedDspOhmsM4)
                                        {
                                            case Cpld.DspOhmsScaleM4.Ohms50:
                                                m_ohmsLeadResistanceIndex = 0;
                                                break;
                                            case Cpld.DspOhmsScaleM4.Ohms1k:
                                                m_ohmsLeadResistanceIndex = 1;
                                                break;
                                            case Cpld.DspOhmsScaleM4.Ohms10k:
                                                m_ohmsLeadResistanceIndex = 2;
                                                break;
                                            case Cpld.DspOhmsScaleM4.Ohms100k:
                                                m_ohmsLeadResistanceIndex = 3;
                                                break;
                                            case Cpld.DspOhmsScaleM4.Ohms1M:
                                                m_ohmsLeadResistanceIndex = 4;
                                                break;
                                            case Cpld.DspOhmsScaleM4.Ohms10M:
                                                m_ohmsLeadResistanceIndex = 5;
                                                break;
                                            default:
                                                m_ohmsLeadResistanceIndex = 0;
                                                break;
                                        }
                                    }
                                    else if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                                    {
                                        // A diode test on M4 takes the 1k range without a search,
                                        // and any other probe puts the DSP in its Volts setting.
                                        // Neither case changes the lead resistance index.
                                        m_scaleRedDspOhmsM4 = Cpld.DspOhmsScaleM4.Ohms1k;
                                    }
                                    else
                                    {
                                        m_scaleRedDspOhmsM4 = Cpld.DspOhmsScaleM4.Volts;
                                    }
                                }
                                else if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 || m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
                                {
                                    if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS)
                                    {
                                        // On M5 and M6, a request of 3000 ohms settles on Ohms4k,
                                        // which gives lead resistance index 2.
                                        desiredVolts = (float)trace.Scale.FullScaleValue / trace.Probe.Gain + trace.Probe.Offset;
                                        DspOhmsToHardwareScale(desiredVolts, out m_fullScaleHardwareValue[channelIndex], out m_scaleRedDspOhmsM5);

                                        // Here the index is the position in the list from 40 ohms
                                        // to 4 M, numbered 0 to 5, with 0 for anything else.
                                        switch (m_scaleRedDspOhmsM5)
                                        {
                                            case Cpld.DspOhmsScaleM5.Ohms40:
                                                m_ohmsLeadResistanceIndex = 0;
                                                break;
                                            case Cpld.DspOhmsScaleM5.Ohms400:
                                                m_ohmsLeadResistanceIndex = 1;
                                                break;
                                            case Cpld.DspOhmsScaleM5.Ohms4k:
                                                m_ohmsLeadResistanceIndex = 2;
                                                break;
                                            case Cpld.DspOhmsScaleM5.Ohms40k:
                                                m_ohmsLeadResistanceIndex = 3;
                                                break;
                                            case Cpld.DspOhmsScaleM5.Ohms400k:
                                                m_ohmsLeadResistanceIndex = 4;
                                                break;
                                            case Cpld.DspOhmsScaleM5.Ohms4M:
                                                m_ohmsLeadResistanceIndex = 5;
                                                break;
                                            default:
                                                m_ohmsLeadResistanceIndex = 0;
                                                break;
                                        }
                                    }
                                    else if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                                    {
                                        // A diode test on M5 or M6 takes the 400 ohms range
                                        // without a search.
                                        m_scaleRedDspOhmsM5 = Cpld.DspOhmsScaleM5.Ohms400;
                                    }
                                    else
                                    {
                                        m_scaleRedDspOhmsM5 = Cpld.DspOhmsScaleM5.Volts;
                                    }
                                }

                                m_fullScaleTraceValue[channelIndex] = (float)trace.Scale.FullScaleValue;
                                m_probeGains[channelIndex] = 1;
                                m_probeOffsets[channelIndex] = 0;
                                m_ProbeTypes[channelIndex] = trace.Probe.Type;
                                m_channelPrecisions[channelIndex] = GetTracePrecision(scopeSettings, trace);

                                // Fix for weird ohms precision. Fix for hardware limitations.
                                if (IsModuleHardwareType())
                                {
                                    // Ohms and diode readings on module hardware show one decimal
                                    // fewer than GetTracePrecision gives. An ohms trace with full
                                    // scale 400 gets 1 from GetTracePrecision and ends at 0.
                                    if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS ||
                                        trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                                    {
                                        m_channelPrecisions[channelIndex]--;
                                    }
                                }

                            }
                            break;
                        default:
                            throw new Exception("" + currentMethod.Name + " Too many traces");
                    }

                    // Every mapped channel records its enabled flag here, including a disabled
                    // trace whose switch branch did nothing.
                    m_enabled[channelIndex] = trace.Enabled.Value;

                    // Scope Only, Ignition mode Ignition is Enabled of Waste Spark is set for Trace 2
                    if (scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        // Ignition sweeps force the channel on regardless of the trace's own flag.
                        // Waste spark turns on both mapped channels. Otherwise only the channel
                        // carrying trace 1 is turned on, and it is the only one mapped in that
                        // case.
                        if (scopeSettings.Ignition.IgnitionType == Ignition.Type.WasteSpark)
                        {
                            m_enabled[channelIndex] = true;
                        }
                        else
                        {
                            if (1 == trace.Id.Value)
                            {
                                m_enabled[channelIndex] = true;
                            }
                        }
                    }
                }

                // Scope Only, Ignition Sweep is always used for Ignition mode
                if (scopeSettings.Sweep.IsIgnitionSweep())
                {
                    // Each ignition sweep type fixes both the API sweep and its length in seconds.
                    // The parade, cylinder, raster and superimposed displays of the same length
                    // share one setting, and other ignition sweep types throw.
                    switch (scopeSettings.Sweep.Type)
                    {
                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Parade_5ms:
                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Cylinder_5ms:
                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Raster_5ms:
                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Superimposed_5ms:
                            m_enumeratedSweepTime = .005;
                            m_sweep = LabScopeApi.Sweep.Cyl5ms;
                            break;

                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Parade_10ms:
                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Cylinder_10ms:
                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Raster_10ms:
                        case global::Dortatro.Scope.Common.Library.Sweep.SweepType.Ignition_Superimposed_10ms:
                            m_enumeratedSweepTime = .01;
                            m_sweep = LabScopeApi.Sweep.Cyl10ms;
                            break;
                        default:
                            throw new Exception("Invalid Ignition sweep type.");
                    }
                }
                else
                {
                    // A non-ignition sweep must match one of the fixed sweep lengths, or
                    // SecondsToSweep throws.
                    SecondsToSweep(scopeSettings.Sweep.Seconds, out m_enumeratedSweepTime, out m_sweep);
                }

                Trigger triggerSettings = scopeSettings.Triggers.SelectedTrigger;

                //Set the probe's configuration
                if (triggerSettings.Source.Type == TriggerSource.SourceType.Trace)
                {
                    // Triggering on a trace uses signal mode on the channel numbered after the
                    // associated trace.
                    m_trig_mode = LabScopeApi.Trig_Mode.Trg_SIG;

                    // Trace ids 1 to 4 select C1 to C4, and any other id throws.
                    switch (triggerSettings.AssociatedTrace.Id.Value - 1)
                    {
                        case 0:
                            m_trig_channel = LabScopeApi.Channel.C1;
                            break;
                        case 1:
                            m_trig_channel = LabScopeApi.Channel.C2;
                            break;
                        case 2:
                            m_trig_channel = LabScopeApi.Channel.C3;
                            break;
                        case 3:
                            m_trig_channel = LabScopeApi.Channel.C4;
                            break;
                        default:
                            throw new Exception("" + currentMethod.Name + " Invalid Trigger Channel");
                    }
                    //Set the auto triggering delay
                    switch (triggerSettings.Mode.Value)
                    {
                        case TriggerMode.TriggerModeType.Auto:
                            m_trig_auto_delay = 5000;
                            break;
                        case TriggerMode.TriggerModeType.Normal:
                            m_trig_auto_delay = 0;
                            break;
                        default:
                            throw new Exception("" + currentMethod.Name + " Invalid Trigger Mode");
                    }
                }
                else if (triggerSettings.Source.Type == TriggerSource.SourceType.Cylinder)
                {
                    // Cylinder triggering always uses C1. With an ignition sweep the trigger mode
                    // is not read and the delay is 0.
                    m_trig_mode = LabScopeApi.Trig_Mode.Trg_Cyl;
                    m_trig_channel = LabScopeApi.Channel.C1;

                    if (scopeSettings.Sweep.IsIgnitionSweep())
                    {
                        m_trig_auto_delay = 0;
                    }
                    else
                    {
                        switch (triggerSettings.Mode.Value)
                        {
                            case TriggerMode.TriggerModeType.Auto:
                                m_trig_auto_delay = 5000;
                                break;
                            case TriggerMode.TriggerModeType.Normal:
                                m_trig_auto_delay = 0;
                                break;
                            default:
                                throw new Exception("" + currentMethod.Name + " Invalid Trigger Mode");
                        }
                    }
                }
                else if (triggerSettings.Source.Type == TriggerSource.SourceType.None)
                {
                    // With no trigger source the scope free-runs in Trg_Auto on C1 with no delay.
                    m_trig_channel = LabScopeApi.Channel.C1;
                    m_trig_mode = LabScopeApi.Trig_Mode.Trg_Auto;
                    m_trig_auto_delay = 0;
                }
                else
                {
                    throw new Exception("" + currentMethod.Name + " Invalid Trigger Type");
                }
                // Ignition values are converted for every sweep type. An invalid ignition type,
                // cylinder count or engine stroke therefore throws even outside ignition mode.
                m_ignition_type = GetIgnitionType(scopeSettings.Ignition.IgnitionType);
                m_num_cylinders = GetCylinderNumber(scopeSettings.Ignition.NumberOfCylinders);
                m_engine_stroke = GetEngineStroke(scopeSettings.Ignition.EngineStroke);
                m_polarity_cylinder1 = GetPolarity(scopeSettings.Ignition.FiringOrder, scopeSettings.Ignition.Polarity);
                m_polarity = scopeSettings.Ignition.Polarity;
                // Reset to cylinder 1 on every construction; only the Trig_cyl setter changes it
                // afterwards.
                m_trig_cyl = LabScopeApi.Cylinder.Cyl_01;
                // The raw user level is kept when there is no trace to convert through, or when
                // that trace uses a test-lead measurement probe. Otherwise it is replaced below.
                m_trig_level = (float)triggerSettings.Level.Value;

                Trace traceToUse = triggerSettings.AssociatedTrace;

                // An ignition scope that triggers on a cylinder takes its level conversion and
                // slope inversion from trace 1 instead of the associated trace.
                if (m_scopeType == ScopeType.ScopeType_IgnitionScope)
                {
                    switch (triggerSettings.Source.Type)
                    {
                        case TriggerSource.SourceType.Cylinder:
                            traceToUse = scopeSettings.Traces[new TraceId(1)];
                            break;
                        default:
                            break;
                    }
                }

                if (traceToUse != null)
                {
                    // Test-lead measurement probes keep the raw level. Every other probe converts
                    // it the same way as its full scale, so level 50 with gain 10 and offset 0.5
                    // becomes 5.5.
                    switch (traceToUse.Probe.Type)
                    {
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                        case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                            break;
                        default:
                            {
                                int channelIndex = traceToUse.Id.Value - 1;

                                float desiredVolts = m_fullScaleHardwareValue[channelIndex];

                                m_trig_level = (float)triggerSettings.Level.Value / traceToUse.Probe.Gain + traceToUse.Probe.Offset;
                            }
                            break;
                    }
                }

                // The requested slope is mirrored when the trace is shown inverted, so Up on an
                // inverted trace triggers on a falling edge. With no trace there is nothing to
                // invert.
                switch (triggerSettings.Slope.Value)
                {
                    case TriggerSlope.SlopeType.Up:
                        if (traceToUse != null && traceToUse.Inverted.Value == true)
                        {
                            m_trig_slope = LabScopeApi.Slope.Slope_Falling;
                        }
                        else
                        {
                            m_trig_slope = LabScopeApi.Slope.Slope_Rising;
                        }
                        break;
                    case TriggerSlope.SlopeType.Down:
                        if (traceToUse != null && traceToUse.Inverted.Value == true)
                        {
                            m_trig_slope = LabScopeApi.Slope.Slope_Rising;
                        }
                        else
                        {
                            m_trig_slope = LabScopeApi.Slope.Slope_Falling;
                        }
                        break;
                    default:
                        throw new Exception("" + currentMethod.Name + " Invalid Trigger Slope");
                }

                m_triggerDelayValue = triggerSettings.Delay.Value;
                // Starts at 0.10 for every instance, and callers may change it through
                // UpdateTimeInterval.
                m_updateTimeInterval = 0.10;
            }
            else
                throw new NullReferenceException("ScopeSettingsValidation.ctor - scopeSettings is null");
        }

        #region Public Properties

        /// <summary>
        /// The array properties return the stored arrays themselves. A caller that writes into one
        /// changes this object and what Equals compares.
        /// </summary>
        public LabScopeApi.ChanX_Config[] Configs
        {
            get { return m_configs; }
        }

        public TraceProbe.TraceProbeType[] ProbeTypes
        {
            get { return m_ProbeTypes; }
        }

        public float Pulse_Threshold_1A
        {
            get { return m_pulse_threshold_1A; }
        }
        public float Pulse_Threshold_2A
        {
            get { return m_pulse_threshold_2A; }
        }
        public float Pulse_Threshold_1B
        {
            get { return m_pulse_threshold_1B; }
        }
        public float Pulse_Threshold_2B
        {
            get { return m_pulse_threshold_2B; }
        }
        /// <summary>
        /// Stored as ushort and widened to float, so the value converts exactly.
        /// </summary>
        public float Pulse_Scale_1
        {
            get { return m_pulse_scale1; }
        }
        public float Pulse_Scale_2
        {
            get { return m_pulse_scale2; }
        }
        public LabScopeApi.Ign_Type IgnitionType
        {
            get { return m_ignition_type; }
        }
        public LabScopeApi.Cylinder Num_Cylinders
        {
            get { return m_num_cylinders; }
        }
        public ushort EngineStroke
        {
            get { return m_engine_stroke; }
        }
        public ushort PolarityCylinder1
        {
            get { return m_polarity_cylinder1; }
        }
        /// <summary>
        /// The raw polarity string from the ignition settings, kept next to the decoded
        /// PolarityCylinder1.
        /// </summary>
        public string Polarity
        {
            get { return m_polarity; }
        }
        public LabScopeApi.Slope Pulse_slope1
        {
            get { return m_pulse_slope1; }
        }
        public LabScopeApi.Slope Pulse_slope2
        {
            get { return m_pulse_slope2; }
        }
        public LabScopeApi.Sweep Sweep
        {
            get { return m_sweep; }
        }
        public LabScopeApi.Channel Trig_channel
        {
            get { return m_trig_channel; }
        }
        public float Trig_level
        {
            get { return m_trig_level; }
        }
        public LabScopeApi.Trig_Mode Trig_mode
        {
            get { return m_trig_mode; }
        }
        public LabScopeApi.Slope Trig_slope
        {
            get { return m_trig_slope; }
        }
        public ushort Trig_auto_delay
        {
            get { return m_trig_auto_delay; }
        }
        /// <summary>
        /// The only trigger value with a setter; the constructor always starts it at Cyl_01.
        /// </summary>
        public LabScopeApi.Cylinder Trig_cyl
        {
            get { return m_trig_cyl; }
            set { m_trig_cyl = value; }
        }
        public Cpld.ScopeCoupling CouplingYellow
        {
            get { return m_couplingYellow; }
        }
        public Cpld.ScopeCoupling CouplingGreen
        {
            get { return m_couplingGreen; }
        }
        public Cpld.ScopeCoupling CouplingBlue
        {
            get { return m_couplingBlue; }
        }
        public Cpld.ScopeCoupling CouplingRed
        {
            get { return m_couplingRed; }
        }
        public Cpld.ScopeScale ScaleYellow
        {
            get { return m_scaleYellow; }
        }
        public Cpld.ScopeScale ScaleGreen
        {
            get { return m_scaleGreen; }
        }
        public Cpld.ScopeScale ScaleBlue
        {
            get { return m_scaleBlue; }
        }
        public Cpld.ScopeScale ScaleRed
        {
            get { return m_scaleRed; }
        }
        /// <summary>
        /// Nothing in this class assigns this field except this setter, so it holds the enum
        /// default until a caller sets it.
        /// </summary>
        public Cpld.DmmScale ScaleRedDmmOhms
        {
            get { return m_scaleRedDmmOhms; }
            set { m_scaleRedDmmOhms = value; }
        }
        public Cpld.DspOhmsScaleM4 ScaleRedDspOhmsM4
        {
            get { return m_scaleRedDspOhmsM4; }
        }
        public Cpld.DspOhmsScaleM5 ScaleRedDspOhmsM5
        {
            get { return m_scaleRedDspOhmsM5; }
        }
        public double TriggerDelayValue
        {
            get { return m_triggerDelayValue; }
        }
        public double EnumeratedSweepTime
        {
            get { return m_enumeratedSweepTime; }
        }
        public double UpdateTimeInterval
        {
            get { return m_updateTimeInterval; }
            set { m_updateTimeInterval = value; }
        }
        /// <summary>
        /// Stays 0 unless channel 3 carries an enabled ohms probe on M4, M5 or M6 hardware.
        /// </summary>
        public int OhmsLeadResistanceIndex
        {
            get { return m_ohmsLeadResistanceIndex; }
        }
        public bool[] IsCalculatedProbes
        {
            get { return m_isCalculatedProbes; }
        }

        public int[] ChannelPrecisions
        {
            get { return m_channelPrecisions; }
        }

        /// <summary>
        /// Derived from the API sweep, not from the settings. Of the four values checked here, the
        /// constructor only ever sets Cyl5ms or Cyl10ms.
        /// </summary>
        public bool IsIgnitionSweep
        {
            get
            {
                bool ret = false;

                if (Sweep == LabScopeApi.Sweep.Cyl1ms ||
                    Sweep == LabScopeApi.Sweep.Cyl2ms ||
                    Sweep == LabScopeApi.Sweep.Cyl5ms ||
                    Sweep == LabScopeApi.Sweep.Cyl10ms)
                {
                    ret = true;
                }

                return ret;
            }
        }

        public ScopeType ScopeType
        {
            get { return m_scopeType; }
        }

        public bool[] Enabled
        {
            get { return m_enabled; }
        }

        /// <summary>
        /// Slot 3 of this array holds ohms rather than volts when an ohms probe on module hardware
        /// went through the DSP ohms search.
        /// </summary>
        public float[] FullScaleVolts
        {
            get { return m_fullScaleHardwareValue; }
        }

        public float[] FullScale
        {
            get { return m_fullScaleTraceValue; }
        }

        /// <summary>
        /// Counts the traces in use, which can be more than the number of enabled channels outside
        /// ignition sweeps.
        /// </summary>
        public int NumberOfChannels
        {
            get { return m_numberOfChannelsInUse; }
        }

        public System.Collections.Generic.Dictionary<int, int> ChannelIndexToTraceId
        {
            get { return m_channelIndexToTraceId; }
        }

        #endregion

        #region Protected Methods

        // Method will set the probe's configuration bits (but allow multiple initiators)
        protected LabScopeApi.ChanX_Config ChannelConfig(global::Dortatro.Scope.Common.Library.Trace trace, LabScopeApi.ChanX_Config chanX)
        {
            // Picks the measurement mode bit from the probe type. The dwell probes share Duty with
            // the duty cycle lead, frequency uses Period, and any probe not listed gets plain
            // Amplitude.
            LabScopeApi.ChanX_Config config;
            switch (trace.Probe.Type)
            {
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    config = LabScopeApi.ChanX_Config.Duty;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    config = LabScopeApi.ChanX_Config.Period;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                    config = LabScopeApi.ChanX_Config.Inj_Pw;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    config = LabScopeApi.ChanX_Config.Duty;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    config = LabScopeApi.ChanX_Config.Duty;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    config = LabScopeApi.ChanX_Config.Pw;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    config = LabScopeApi.ChanX_Config.Rms;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    config = LabScopeApi.ChanX_Config.Avg;
                    break;
                default:
                    config = LabScopeApi.ChanX_Config.Amplitude;
                    break;
            }

            // Filter and peak flags are added only for enabled traces, so a disabled trace returns
            // only its mode and colour bits.
            if (trace.Enabled.Value == true)
            {
                if (trace.Filter.Value == TraceFilter.FilterStatus.On)
                {
                    config |= LabScopeApi.ChanX_Config.Flag_Filter;
                }
                else
                {
                    // On module hardware, ohms and diode traces get the filter flag even when the
                    // user turned filtering off.
                    if (IsModuleHardwareType())
                    {
                        if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS ||
                            trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                        {
                            config |= LabScopeApi.ChanX_Config.Flag_Filter;
                        }
                    }
                }

                if (trace.PeakDetect.Value == TracePeakDetect.PeakDetectStatus.Off)
                {
                    config |= LabScopeApi.ChanX_Config.Flag_Peak;
                }
            }

            // The colour bit is always added last. An enabled volts trace on green with the filter
            // on and peak detect off yields Amplitude, Flag_Filter, Flag_Peak and Green combined.
            return config | chanX;
        }

        /// <summary>
        /// Looks up the length in seconds of each fixed sweep. Any other value, such as FixAuto or
        /// the cylinder-based sweeps, returns NaN so that SecondsToSweep passes it over.
        /// </summary>
        protected double SweepToSeconds(LabScopeApi.Sweep sweep)
        {
            switch (sweep)
            {
                case LabScopeApi.Sweep.Fix10us:
                    return (10.0E-06);
                case LabScopeApi.Sweep.Fix20us:
                    return (20.0E-06);
                case LabScopeApi.Sweep.Fix50us:
                    return (50.0E-06);
                case LabScopeApi.Sweep.Fix100us:
                    return (100.0E-06);
                case LabScopeApi.Sweep.Fix200us:
                    return (200.0E-06);
                case LabScopeApi.Sweep.Fix500us:
                    return (500.0E-06);
                case LabScopeApi.Sweep.Fix1ms:
                    return (1.0E-03);
                case LabScopeApi.Sweep.Fix2ms:
                    return (2.0E-03);
                case LabScopeApi.Sweep.Fix5ms:
                    return (5.0E-03);
                case LabScopeApi.Sweep.Fix10ms:
                    return (10.0E-03);
                case LabScopeApi.Sweep.Fix20ms:
                    return (20.0E-03);
                case LabScopeApi.Sweep.Fix50ms:
                    return (50.0E-03);
                case LabScopeApi.Sweep.Fix100ms:
                    return (100.0E-03);
                case LabScopeApi.Sweep.Fix200ms:
                    return (200.0E-03);
                case LabScopeApi.Sweep.Fix500ms:
                    return (500.0E-03);
                case LabScopeApi.Sweep.Fix1s:
                    return (1.0);
                case LabScopeApi.Sweep.Fix2s:
                    return (2.0);
                case LabScopeApi.Sweep.Fix5s:
                    return (5.0);
                case LabScopeApi.Sweep.Fix10s:
                    return (10.0);
                case LabScopeApi.Sweep.Fix20s:
                    return (20.0);
                case LabScopeApi.Sweep.Fix30s:
                    return (30.0);
                case LabScopeApi.Sweep.Fix1min:
                    return (60.0);
                case LabScopeApi.Sweep.Fix2min:
                    return (120.0);
                case LabScopeApi.Sweep.Fix3min:
                    return (180.0);
                case LabScopeApi.Sweep.Fix4min:
                    return (240.0);
                case LabScopeApi.Sweep.Fix5min:
                    return (300.0);
                default:
                    return double.NaN;
            }
        }

        protected void SecondsToSweep(double desiredTime, out double actualTime, out LabScopeApi.Sweep actualSweep)
        {
            var currentMethod = new System.Diagnostics.StackFrame().GetMethod();

            // Zero and negative times are rejected before the search.
            if (desiredTime <= 0)
            {
                throw new Exception("" + currentMethod.Name + ": Desired sweep time not Valid" + desiredTime);
            }

            double minimumDelta = double.PositiveInfinity;
            LabScopeApi.Sweep bestSweep = LabScopeApi.Sweep.FixAuto;

            // Every sweep enum value is tried. Because the comparison is strict, the earliest
            // value wins a tie, and NaN entries are skipped explicitly.
            foreach (LabScopeApi.Sweep sweep in Enum.GetValues(typeof(LabScopeApi.Sweep)))
            {
                double sweepTime = SweepToSeconds(sweep);

                if (!double.IsNaN(sweepTime))
                {
                    double delta = Math.Abs(sweepTime - desiredTime);

                    if (delta < minimumDelta)
                    {
                        bestSweep = sweep;
                        minimumDelta = delta;
                    }
                }
            }
            actualSweep = bestSweep;
            actualTime = SweepToSeconds(bestSweep);
            // The tolerance is 0.01% of the request, so in practice the request must equal a
            // listed length. A request of 2.0 s selects Fix2s. A request of 0.3 s finds Fix200ms,
            // 0.1 s away, and then throws.
            if (Math.Abs(desiredTime - actualTime) > desiredTime * .0001)
            {
                throw new Exception("" + currentMethod.Name + ": Cannot find a reasonable Sweep Setting " + desiredTime);
            }

        }

        /// <summary>
        /// Gives the volts value of each hardware range. Values outside the nine listed return NaN,
        /// and the range search never picks one because every comparison with NaN is false.
        /// </summary>
        protected float ScaleToVolts(Cpld.ScopeScale scale)
        {
            switch (scale)
            {
                case Cpld.ScopeScale.Volts1:
                    return 1;
                case Cpld.ScopeScale.Volts2:
                    return 2;
                case Cpld.ScopeScale.Volts5:
                    return 5;
                case Cpld.ScopeScale.Volts10:
                    return 10;
                case Cpld.ScopeScale.Volts20:
                    return 20;
                case Cpld.ScopeScale.Volts50:
                    return 50;
                case Cpld.ScopeScale.Volts100:
                    return 100;
                case Cpld.ScopeScale.Volts200:
                    return 200;
                case Cpld.ScopeScale.Volts400:
                    return 400;
                default:
                    return float.NaN;
            }
        }

        /// <summary>
        /// Gives the ohms value of each M4 DSP range. The Volts setting and any other value return
        /// NaN, so DspOhmsToHardwareScale never selects them.
        /// </summary>
        protected float ScaleToOhms(Cpld.DspOhmsScaleM4 scale)
        {
            float ret;

            switch (scale)
            {
                case Cpld.DspOhmsScaleM4.Ohms50:
                    ret = 50;
                    break;
                case Cpld.DspOhmsScaleM4.Ohms1k:
                    ret = 1000;
                    break;
                case Cpld.DspOhmsScaleM4.Ohms10k:
                    ret = 10000;
                    break;
                case Cpld.DspOhmsScaleM4.Ohms100k:
                    ret = 100000;
                    break;
                case Cpld.DspOhmsScaleM4.Ohms1M:
                    ret = 1000000;
                    break;
                case Cpld.DspOhmsScaleM4.Ohms10M:
                    ret = 10000000;
                    break;
                default:
                    ret = float.NaN;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// The same lookup for the M5 ranges, which run from 40 ohms to 4 M in steps of ten.
        /// </summary>
        protected float ScaleToOhms(Cpld.DspOhmsScaleM5 scale)
        {
            float ret;

            switch (scale)
            {
                case Cpld.DspOhmsScaleM5.Ohms40:
                    ret = 40;
                    break;
                case Cpld.DspOhmsScaleM5.Ohms400:
                    ret = 400;
                    break;
                case Cpld.DspOhmsScaleM5.Ohms4k:
                    ret = 4000;
                    break;
                case Cpld.DspOhmsScaleM5.Ohms40k:
                    ret = 40000;
                    break;
                case Cpld.DspOhmsScaleM5.Ohms400k:
                    ret = 400000;
                    break;
                case Cpld.DspOhmsScaleM5.Ohms4M:
                    ret = 4000000;
                    break;
                default:
                    ret = float.NaN;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Dwell leads give the full scale times 1000, so 0.5 becomes 500. The frequency lead gives
        /// 40000 divided by the full scale, so 1000 becomes 40. Every other probe gets 40.
        /// </summary>
        protected ushort SetPulseScale(Trace trace)
        {
            ushort pulse_scale = 0;

            switch (trace.Probe.Type)
            {
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    pulse_scale = (ushort)(trace.Scale.FullScaleValue * 1000);
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    pulse_scale = (ushort)(40000.0 / trace.Scale.FullScaleValue);
                    break;
                default:
                    pulse_scale = 40;
                    break;
            }
            return pulse_scale;
        }

        protected void VoltsToHardwareScale(Trace trace, float desiredVolts, out float actualVolts, out Cpld.ScopeScale actualScale)
        {
            var currentMethod = new System.Diagnostics.StackFrame().GetMethod();

            Cpld.ScopeScale bestScale = Cpld.ScopeScale.Volts400;
            float minimumDelta;


            // We need to use a different transducers (hardware pods) to read amplitue based on selectable sensitivity via Probe Type
            switch (trace.Probe.Type)
            {
                // The 80 amp probe keeps the volts derived from its full scale, gain and offset.
                case TraceProbe.TraceProbeType.PROBE_SCOPE_80_AMPS:
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    // The software sets all non-pod probes to use the 50V sensitivity range 
                    // and then scales volts according to the current user selected min/max inside Lab Scope 
                    if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
                    {
                        desiredVolts = DEFAULT_CALCULATED_INJ_PW_CHANNEL_SCALE;
                    }
                    else
                    {
                        desiredVolts = DEFAULT_CALCULATED_CHANNEL_SCALE;
                    }

                    break;

                // Pressure and vacuum probes always ask for DEFAULT_CHANNEL_SCALE_PRESSURE,
                // whatever their full scale is.
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    desiredVolts = DEFAULT_CHANNEL_SCALE_PRESSURE;
                    break;

                // AC RMS leads ask for 1.5 times the requested value, so a 10 V RMS scale searches
                // for 15 V and gets Volts20.
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    desiredVolts *= 1.5f;
                    break;

                // Ohms probes always ask for 2 V here; the ohms range itself is chosen afterwards
                // by DspOhmsToHardwareScale.
                case TraceProbe.TraceProbeType.PROBE_OHMS:
                    desiredVolts = 2;
                    break;

            }

            // The search starts from Volts400 with 400 as the delta to beat. A request at or above
            // 412 V fits no range and stays on Volts400.
            minimumDelta = ScaleToVolts(bestScale);

            // Checked after the overrides, so only probes without a fixed replacement value can
            // fail here.
            if (desiredVolts <= 0)
            {
                throw new Exception("" + currentMethod.Name + ": Desired voltage not Valid" + desiredVolts);
            }
            // We evaluate throwing the closest vioable voltage/sensitivity scale to the user's desired voltage
            foreach (Cpld.ScopeScale scale in Enum.GetValues(typeof(Cpld.ScopeScale)))
            {
                float voltageScale = ScaleToVolts(scale);
                float delta = Math.Abs(voltageScale - desiredVolts);

                // A range is allowed only if the request is below 103% of it. A request of 12 V
                // rejects Volts10, whose limit is 10.3, and settles on Volts20. A request of 10.2
                // V still gets Volts10.
                bool isNotOverMax = desiredVolts < voltageScale * 1.03f;

                if (delta < minimumDelta && isNotOverMax)
                {
                    bestScale = scale;
                    minimumDelta = delta;
                }
            }

            actualScale = bestScale;
            actualVolts = ScaleToVolts(bestScale);
        }

        /// <summary>
        /// Runs the same nearest-range search in ohms for M4. It starts from Ohms10M, and requests
        /// of 10.3 M or more stay there.
        /// </summary>
        protected void DspOhmsToHardwareScale(float desiredOhms, out float actualOhms, out Cpld.DspOhmsScaleM4 actualScale)
        {
            var currentMethod = new System.Diagnostics.StackFrame().GetMethod();

            Cpld.DspOhmsScaleM4 bestScale = Cpld.DspOhmsScaleM4.Ohms10M;
            float minimumDelta = ScaleToOhms(bestScale);

            if (desiredOhms <= 0)
            {
                throw new Exception("" + currentMethod.Name + ": Desired ohms not Valid" + desiredOhms);
            }

            foreach (Cpld.DspOhmsScaleM4 scale in Enum.GetValues(typeof(Cpld.DspOhmsScaleM4)))
            {
                float ohms = ScaleToOhms(scale);
                float delta = Math.Abs(ohms - desiredOhms);

                // The 103% limit works as in the volts search, so 1020 ohms still takes Ohms1k
                // while 1100 ohms moves up to Ohms10k.
                bool isNotOverMax = desiredOhms < ohms * 1.03f;
                
                if (delta < minimumDelta && isNotOverMax)
                {
                    bestScale = scale;
                    minimumDelta = delta;
                }
            }

            actualScale = bestScale;
            actualOhms = ScaleToOhms(bestScale);
        }

        /// <summary>
        /// Runs the M5/M6 version of the search. It starts from Ohms4M, and requests of 4.12 M or
        /// more stay there.
        /// </summary>
        protected void DspOhmsToHardwareScale(float desiredOhms, out float actualOhms, out Cpld.DspOhmsScaleM5 actualScale)
        {
            var currentMethod = new System.Diagnostics.StackFrame().GetMethod();

            Cpld.DspOhmsScaleM5 bestScale = Cpld.DspOhmsScaleM5.Ohms4M;
            float minimumDelta = ScaleToOhms(bestScale);

            if (desiredOhms <= 0)
            {
                throw new Exception("" + currentMethod.Name + ": Desired ohms not Valid" + desiredOhms);
            }

            foreach (Cpld.DspOhmsScaleM5 scale in Enum.GetValues(typeof(Cpld.DspOhmsScaleM5)))
            {
                float ohms = ScaleToOhms(scale);
                float delta = Math.Abs(ohms - desiredOhms);

                bool isNotOverMax = desiredOhms < ohms * 1.03f;

                if (delta < minimumDelta && isNotOverMax)
                {
                    bestScale = scale;
                    minimumDelta = delta;
                }
            }

            actualScale = bestScale;
            actualOhms = ScaleToOhms(bestScale);
        }

        /// <summary>
        /// Uses a ladder of inclusive upper bounds: 400 gives Ohms400, 5000 gives Ohms40K, and
        /// anything above 400000 gives Ohms4M. Unlike the DSP searches it never throws, and zero or
        /// negative values take Ohms400.
        /// </summary>
        protected void DmmOhmsToHardwareScale(float fullScaleValue, out Cpld.DmmScale scaleOhms)
        {
            Cpld.DmmScale cpldDmmScale;

            if (fullScaleValue <= 400)
            {
                cpldDmmScale = Cpld.DmmScale.Ohms400;
            }
            else if (fullScaleValue <= 4000)
            {
                cpldDmmScale = Cpld.DmmScale.Ohms4K;
            }
            else if (fullScaleValue <= 40000)
            {
                cpldDmmScale = Cpld.DmmScale.Ohms40K;
            }
            else if (fullScaleValue <= 400000)
            {
                cpldDmmScale = Cpld.DmmScale.Ohms400K;
            }
            else
            {
                cpldDmmScale = Cpld.DmmScale.Ohms4M;
            }

            scaleOhms = cpldDmmScale;
        }

        protected Cpld.ScopeCoupling ChannelCoupling(global::Dortatro.Scope.Common.Library.Trace trace)
        {
            var currentMethod = new System.Diagnostics.StackFrame().GetMethod();

            Cpld.ScopeCoupling couplingScale;

            // AC and DC map one to one, and any other coupling throws with this method's name.
            switch (trace.Coupling.Value)
            {
                case TraceCoupling.TraceCouplingType.Coupling_AC:
                    couplingScale = Cpld.ScopeCoupling.Ac;
                    break;
                case TraceCoupling.TraceCouplingType.Coupling_DC:
                    couplingScale = Cpld.ScopeCoupling.Dc;
                    break;
                default:
                    throw new Exception("" + currentMethod.Name + " Invalid Coupling");
            }
            return couplingScale;
        }

        protected LabScopeApi.Ign_Type GetIgnitionType(Ignition.Type ignition)
        {
            switch (ignition)
            {
                // Other is sent to the hardware as Conventional.
                case Ignition.Type.Conventional:
                case Ignition.Type.Other:
                    return LabScopeApi.Ign_Type.Conventional;
                case Ignition.Type.Direct:
                    return LabScopeApi.Ign_Type.Direct;
                case Ignition.Type.WasteSpark:
                    return LabScopeApi.Ign_Type.WasteSpark;
                default:
                    throw new Exception("Invalid Ignition Type");
            }
        }

        protected LabScopeApi.Cylinder GetCylinderNumber(uint cylinders)
        {
            // Only 1 to 12 cylinders are valid, so a count of 0 or 13 throws.
            switch (cylinders)
            {
                case 1:
                    return LabScopeApi.Cylinder.Cyl_01;
                case 2:
                    return LabScopeApi.Cylinder.Cyl_02;
                case 3:
                    return LabScopeApi.Cylinder.Cyl_03;
                case 4:
                    return LabScopeApi.Cylinder.Cyl_04;
                case 5:
                    return LabScopeApi.Cylinder.Cyl_05;
                case 6:
                    return LabScopeApi.Cylinder.Cyl_06;
                case 7:
                    return LabScopeApi.Cylinder.Cyl_07;
                case 8:
                    return LabScopeApi.Cylinder.Cyl_08;
                case 9:
                    return LabScopeApi.Cylinder.Cyl_09;
                case 10:
                    return LabScopeApi.Cylinder.Cyl_10;
                case 11:
                    return LabScopeApi.Cylinder.Cyl_11;
                case 12:
                    return LabScopeApi.Cylinder.Cyl_12;
                default:
                    throw new Exception("Invalid Cylinder Number");
            }
        }

        protected ushort GetEngineStroke(Ignition.Engine_Stroke stroke)
        {
            // Returns the stroke count itself, 2 or 4.
            switch (stroke)
            {
                case Ignition.Engine_Stroke.Two:
                    return 2;
                case Ignition.Engine_Stroke.Four:
                    return 4;
                default:
                    throw new Exception("Invalid Engine Stroke");
            }
        }

        protected ushort GetPolarity(string order, string polarity)
        {
            // The position of 1 in the firing order selects the polarity character for cylinder 1.
            // Order 2143 with polarity -+-+ reads index 1, which is +, and returns 1. A minus sign
            // returns 2, and an empty polarity or any other character returns 0.
            if (polarity != "" && polarity.Substring(order.IndexOf("1"), 1) == "+")
            {
                return 1;
            }
            else if (polarity != "" && polarity.Substring(order.IndexOf("1"), 1) == "-")
            {
                return 2;
            }
            else return 0;
        }

        protected int GetTracePrecision(ScopeSettings scopeSettings, Trace trace)
        {
            // Before comparing, the full scale is truncated to an integer, after being multiplied
            // by 10 or 1000 for probes with small values.
            uint scale;

            switch (trace.Probe.Type)
            {
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    // Volts: full scale 0.5 becomes 5 and gives 4 places. A full scale of 5
                    // becomes 50 and gives 3, 20 becomes 200 and gives 2, and anything larger
                    // gives 1.
                    scale = (uint)(trace.Scale.FullScaleValue * 10);
                    if (scale <= 5)
                        return 4;
                    else if (scale <= 50)
                        return 3;
                    else if (scale <= 200)
                        return 2;
                    else
                        return 1;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    return 2;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    // Pulse widths in seconds: 0.025 becomes 25 and gives 6 places. A width of 0.5
                    // becomes 500 and gives 5, and anything longer gives 4.
                    scale = (uint)(trace.Scale.FullScaleValue * 1000);
                    if (scale <= 25)
                        return 6;
                    else if (scale <= 500)
                        return 5;
                    else return 4;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    // Duty cycle: every bound up to 80 gives 2, and above 80 gives 1.
                    scale = (uint)(trace.Scale.FullScaleValue);
                    if (scale <= 20)
                        return 2;
                    else if (scale <= 40)
                        return 2;
                    else if (scale <= 60)
                        return 2;
                    else if (scale <= 80)
                        return 2;
                    else return 1;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    // Frequency can return zero or a negative count. A full scale of 2000 gives 0,
                    // and anything above 5000 gives -1.
                    scale = (uint)(trace.Scale.FullScaleValue);
                    if (scale <= 5)
                        return 3;
                    else if (scale <= 50)
                        return 2;
                    else if (scale <= 1000)
                        return 1;
                    else if (scale <= 5000)
                        return 0;
                    else return -1;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    // AC RMS: 0.1 or less gives 4 places, up to 1 gives 3, up to 10 gives 2, and
                    // above that gives 1.
                    scale = (uint)(trace.Scale.FullScaleValue * 10);
                    if (scale <= 1)
                        return 4;
                    else if (scale <= 5)
                        return 3;
                    else if (scale <= 10)
                        return 3;
                    else if (scale <= 100)
                        return 2;
                    else return 1;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    scale = (uint)(trace.Scale.FullScaleValue * 10);
                    if (scale <= 2)
                        return 4;
                    else if (scale <= 5)
                        return 3;
                    else if (scale <= 20)
                        return 3;
                    else if (scale <= 200)
                        return 2;
                    else return 1;
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    return 3;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    scale = (uint)(trace.Scale.FullScaleValue * 10);
                    if (scale <= 5)
                        return 4;
                    else if (scale <= 50)
                        return 3;
                    else return 2;
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    return 2;
                case TraceProbe.TraceProbeType.PROBE_IGNITION:
                    scale = (uint)(trace.Scale.FullScaleValue);
                    if (scale <= 5000)
                        return 3;
                    else
                        return 2;
                case TraceProbe.TraceProbeType.PROBE_OHMS:
                    // Ohms: 40 gives 3 and 400 gives 1. The count then drops by one per decade,
                    // reaching -4 above 4000000, and the constructor lowers channel 3 by one more
                    // on module hardware.
                    scale = (uint)trace.Scale.FullScaleValue;
                    if (scale <= 40)
                        return 3;
                    else if (scale <= 400)
                        return 1;
                    else if (scale <= 4000)
                        return 0;
                    else if (scale <= 40000)
                        return -1;
                    else if (scale <= 400000)
                        return -2;
                    else if (scale <= 4000000)
                        return -3;
                    else return -4;
                case TraceProbe.TraceProbeType.PROBE_DIODE:
                    return 3;
                case TraceProbe.TraceProbeType.PROBE_USER_DEFINED:
                    return 3;
                // Probes without a rule of their own get 3 places.
                default:
                    return 3;
            }
        }

        #endregion
        #region Public Methods

        // Equates,
        public bool Equals(object obj)
        {
            // Compares each per-channel array element by element and each scalar field with ==,
            // floats and doubles included. Values that differ only by rounding therefore compare
            // unequal. The scope type, hardware type, channel count and channel map take no part.
            // The result is false for null or for an object of any other type.
            bool ret = false;

            ScopeSettingsValidation v = obj as ScopeSettingsValidation;

            if (v != null)
            {
                if (

                   m_enabled[0] == v.m_enabled[0] &&
                   m_enabled[1] == v.m_enabled[1] &&
                   m_enabled[2] == v.m_enabled[2] &&
                   m_enabled[3] == v.m_enabled[3]
                   &&

                   m_configs[0] == v.m_configs[0] &&
                   m_configs[1] == v.m_configs[1] &&
                   m_configs[2] == v.m_configs[2] &&
                   m_configs[3] == v.m_configs[3]

                   &&


                   m_sweep == v.m_sweep &&
                   m_trig_mode == v.m_trig_mode &&
                   m_trig_channel == v.m_trig_channel &&
                   m_trig_level == v.m_trig_level &&
                   m_trig_slope == v.m_trig_slope &&
                   m_trig_cyl == v.m_trig_cyl &&
                   m_trig_auto_delay == v.m_trig_auto_delay &&
                   m_engine_stroke == v.m_engine_stroke &&
                   m_ignition_type == v.m_ignition_type &&
                   m_polarity_cylinder1 == v.m_polarity_cylinder1 &&
                   m_polarity == v.m_polarity &&
                   m_num_cylinders == v.m_num_cylinders &&
                   m_pulse_slope1 == v.m_pulse_slope1 &&
                   m_pulse_slope2 == v.m_pulse_slope2

                    &&

                   m_pulse_threshold_1A == v.m_pulse_threshold_1A &&
                   m_pulse_threshold_2A == v.m_pulse_threshold_2A &&
                   m_pulse_threshold_1B == v.m_pulse_threshold_1B &&
                   m_pulse_threshold_2B == v.m_pulse_threshold_2B &&
                   m_pulse_scale1 == v.m_pulse_scale1 &&
                   m_pulse_scale2 == v.m_pulse_scale2

                   &&

                    m_couplingYellow == v.m_couplingYellow &&
                    m_couplingGreen == v.m_couplingGreen &&
                    m_couplingBlue == v.m_couplingBlue &&
                    m_couplingRed == v.m_couplingRed

                   &&

                   m_scaleYellow == v.m_scaleYellow &&
                   m_scaleGreen == v.m_scaleGreen &&
                   m_scaleBlue == v.m_scaleBlue &&
                   m_scaleRed == v.m_scaleRed &&
                    m_scaleRedDspOhmsM4 == v.m_scaleRedDspOhmsM4 &&
                    m_scaleRedDspOhmsM5 == v.m_scaleRedDspOhmsM5
                   &&

                   m_fullScaleHardwareValue[0] == v.m_fullScaleHardwareValue[0] &&
                   m_fullScaleHardwareValue[1] == v.m_fullScaleHardwareValue[1] &&
                   m_fullScaleHardwareValue[2] == v.m_fullScaleHardwareValue[2] &&
                   m_fullScaleHardwareValue[3] == v.m_fullScaleHardwareValue[3]
                   &&

                   m_fullScaleTraceValue[0] == v.m_fullScaleTraceValue[0] &&
                   m_fullScaleTraceValue[1] == v.m_fullScaleTraceValue[1] &&
                   m_fullScaleTraceValue[2] == v.m_fullScaleTraceValue[2] &&
                   m_fullScaleTraceValue[3] == v.m_fullScaleTraceValue[3]

                   &&

                   m_probeGains[0] == v.m_probeGains[0] &&
                   m_probeGains[1] == v.m_probeGains[1] &&
                   m_probeGains[2] == v.m_probeGains[2] &&
                   m_probeGains[3] == v.m_probeGains[3]

                   &&

                   m_probeOffsets[0] == v.m_probeOffsets[0] &&
                   m_probeOffsets[1] == v.m_probeOffsets[1] &&
                   m_probeOffsets[2] == v.m_probeOffsets[2] &&
                   m_probeOffsets[3] == v.m_probeOffsets[3]

                   &&

                    m_triggerDelayValue == v.m_triggerDelayValue &&
                    m_enumeratedSweepTime == v.m_enumeratedSweepTime &&
                    m_updateTimeInterval == v.m_updateTimeInterval

                    &&

                    m_scaleRedDmmOhms == v.m_scaleRedDmmOhms

                    &&

                    m_isCalculatedProbes[0] == v.m_isCalculatedProbes[0] &&
                    m_isCalculatedProbes[1] == v.m_isCalculatedProbes[1] &&
                    m_isCalculatedProbes[2] == v.m_isCalculatedProbes[2] &&
                    m_isCalculatedProbes[3] == v.m_isCalculatedProbes[3]
                    &&

                    m_channelPrecisions[0] == v.m_channelPrecisions[0] &&
                    m_channelPrecisions[1] == v.m_channelPrecisions[1] &&
                    m_channelPrecisions[2] == v.m_channelPrecisions[2] &&
                    m_channelPrecisions[3] == v.m_channelPrecisions[3]
                    &&

                    m_ProbeTypes[0] == v.m_ProbeTypes[0] &&
                    m_ProbeTypes[1] == v.m_ProbeTypes[1] &&
                    m_ProbeTypes[2] == v.m_ProbeTypes[2] &&
                    m_ProbeTypes[3] == v.m_ProbeTypes[3]

                    )
                {
                    ret = true;
                }


            }
            return ret;
        }

        /// <summary>
        /// Reads the field the constructor stores. The constructor and ChannelConfig call it only
        /// after that field has been set from the settings.
        /// </summary>
        private bool IsModuleHardwareType()
        {
            bool ret = false;

            if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4 ||
                m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 ||
                m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
            {
                ret = true;
            }

            return ret;
        }

        #endregion
    }
}
