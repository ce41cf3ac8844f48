/*
 * Converts one application ScopeSettings into an ObdeliaSettings for a two-channel device, and
 * hands the result back only when every part converts. Validate stores both objects in fields,
 * then runs the scope-type, per-trace channel, sweep and trigger conversions in that order, joined
 * with short-circuit &&, so the first step that fails skips the rest. Later steps read values that
 * earlier steps wrote into m_obdeliaSettings. The probe mapping reads ScopeType, the channel scale
 * reads the zero offset and zero gain, and the trigger mode and level read the trigger source and
 * the per-channel probe gain and offset. Each converter returns true on success and false on a
 * value it cannot map, except ConvertToObdeliaTriggerLevel, which throws instead.
 */
using System;
using System.Linq;

using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Hardware.Obdelia
{
    /// <summary>
    /// This class maps ScopeSettings onto ObdeliaSettings for two hardware channels. State lives in
    /// fields during one Validate call, so one instance must not be shared across concurrent calls.
    /// </summary>
    class ValidateSettings
    {
        /// <summary>
        /// Input for the current Validate call; the converters only read from it and never assign
        /// to it.
        /// </summary>
        ScopeSettings m_scopeSettings;
        /// <summary>
        /// The object being filled. Each converter writes its own fields here, and later converters
        /// read what earlier ones stored, so the call order in Validate and in the grouped
        /// converters carries meaning.
        /// </summary>
        ObdeliaSettings m_obdeliaSettings;

        /// <summary>
        /// Takes Scope Setting and validates them to either OBDELIA Settings (TPC6000)
        /// or TFI Settings (TFI3000).
        /// The Validated OBDELIA or TFI Settings are set in the child Hareware class to 
        /// send to the child Electrical DLL.
        /// In this case there is a OBDELIA entry point that assumes the TPC6000.
        /// If this UK has a TFI3000, there should be a new entry point.
        /// </summary>
        /// <param name="scopeSettings">ScopeSettings from the Aplication</param>
        /// <param name="obdeliaSettings">ObdeliaSettings to the DLL Class</param>
        /// <returns>True is it worked and a valid OBDELIASetings can be returned</returns>
        public bool Validate(ScopeSettings scopeSettings, out ObdeliaSettings obdeliaSettings)
        {
            // Holds true for success, as the same-named variable does in every converter in this
            // class; it becomes true only after all four conversion groups pass.
            bool foundError = false;
            // On any failure the out value stays null. m_obdeliaSettings can still hold a partly
            // filled object, but it is never handed out.
            obdeliaSettings = null;

            m_scopeSettings = scopeSettings;
            // A fresh object is built on every call, so no field from an earlier call's result
            // leaks into a new one.
            m_obdeliaSettings = new ObdeliaSettings();

            // m_obdeliaSettings was just constructed, so in practice this test only guards against a
            // null scopeSettings.
            if ((m_scopeSettings != null) && (m_obdeliaSettings != null))
            {
                // ScopeType must convert before the channels because ConvertToObdeliaChannelProbe
                // chooses DMM or test-lead probes from m_obdeliaSettings.ScopeType. The channels
                // must convert before the trigger because the trigger level divides by the
                // per-channel probe gain copied during the channel step.
                if (ConvertToObdeliaScopeType() &&
                    ConvertToObdeliaChannels() &&
                    ConvertToObdeliaSweepHardware() &&
                    ConvertToObdeliaTrigger())
                {
                    // The filled object reaches the caller only here; the same reference also
                    // stays in m_obdeliaSettings until the next Validate call replaces it.
                    obdeliaSettings = m_obdeliaSettings;
                    foundError = true;
                }
            }
            else
            {
                foundError = false;
            }

            return foundError;
        }

        #region Scope  Type
        /// <summary>
        /// Converts the Application Scope Type to the ObdeliaScope Type
        /// </summary>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaScopeType()
        {
            bool foundError = false;

            // Each of the four application scope types maps one to one onto an Obdelia scope type.
            // Any other value leaves ScopeType at its default and fails the whole Validate call
            // before any channel is touched.
            switch (m_scopeSettings.ScopeType)
            {
            case ScopeType.ScopeType_LabScope:
                {
                    m_obdeliaSettings.ScopeType = ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_LabScope;
                    foundError = true;
                    break;
                }
            case ScopeType.ScopeType_GraphingMeter:
                {
                    m_obdeliaSettings.ScopeType = ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_Graphingmeter;
                    foundError = true;
                    break;
                }
            case ScopeType.ScopeType_IgnitionScope:
                {
                    m_obdeliaSettings.ScopeType = ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_IgnitionScope;
                    foundError = true;
                    break;
                }
            case ScopeType.ScopeType_DigitalMeter:
                {
                    m_obdeliaSettings.ScopeType = ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_DigitalMeter;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
        }
        #endregion


        #region Channels
        /// <summary>
        /// Validates and Creates the Channels 
        /// </summary>
        /// <returns>True if sucsessful</returns>
        protected bool ConvertToObdeliaChannels()
        {
            bool goodTraces = false;

            // Starts as true, so an empty Traces collection passes with no channel fields written
            // at all.
            goodTraces = true;
            foreach (Trace t in m_scopeSettings.Traces)
            {
                // The trace id's numeric value is cast straight to a channel id, so trace ids must
                // share values with ObdeliaChannelId. Enum.IsDefined filters out traces with no
                // matching hardware channel.
                ObdeliaSettings.ObdeliaChannelId channelId = (ObdeliaSettings.ObdeliaChannelId)(t.Id.Value);
                // Enum.IsDefined only checks that the numeric value names a member of
                // ObdeliaChannelId. The per-channel converters still only write channel 1 and
                // channel 2 and return false for any other member.
                if (Enum.IsDefined(typeof(ObdeliaSettings.ObdeliaChannelId), channelId))
                {
                    // A trace that converts moves straight on to the next trace. goodTraces stays
                    // as it is, so an earlier unmatched trace still makes the method return false.
                    if (ConvertToObdeliaChannel(t.Id, channelId))
                    {
                        continue;
                    }
                    else
                    {
                        goodTraces = false;
                        // A matching trace that fails any of its per-channel conversions ends the
                        // loop at once, so the traces after it are not converted.
                        break;
                    }
                }
                else
                {
                    // There is no break here. The loop goes on and converts the remaining traces,
                    // but the method still returns false, so Validate stops before the sweep and
                    // trigger steps.
                    goodTraces = false;
                }
            }
            return goodTraces;
        }

        /// <summary>
        /// Converts a trace to a Channel
        /// </summary>
        /// <param name="traceId">Trace Id to Convert</param>
        /// <param name="channelId">The ChannelID</param>
        /// <returns></returns>
        protected bool ConvertToObdeliaChannel(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            // The chain stops at the first false, which leaves this channel's later fields unset.
            // Coupling is converted after ZeroOffset, but ZeroOffset reads the coupling from the
            // trace itself rather than from m_obdeliaSettings, so that order carries no
            // dependency.
            bool foundError = false;

            // ZeroOffset and ZeroGain must run before Scale, because Scale reads ChannelZeroOffset
            // and ChannelZeroGain from m_obdeliaSettings rather than recomputing them.
            if (ConvertToObdeliaChannelDisplayed(traceId, channelId) &&
                ConvertToObdeliaChannelProbe(traceId, channelId) &&
                ConvertToObdeliaChannelProbeGain(traceId, channelId) &&
                ConvertToObdeliaChannelProbeOffset(traceId, channelId) &&
                ConvertToObdeliaChannelZeroOffset(traceId, channelId) &&
                ConvertToObdeliaChannelZeroGain(traceId, channelId) &&
                ConvertToObdeliaChannelScale(traceId, channelId) &&
                ConvertToObdeliaChannelCoupling(traceId, channelId) &&
                ConvertToObdeliaChannelGlitchCapture(traceId, channelId) &&
                ConvertToObdeliaChannelThresholdLevel(traceId, channelId) &&
                ConvertToObdeliaChannelThresholdSlope(traceId, channelId))
            {
                foundError = true;
            }
            else
            {
                foundError = false;
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Displayed to channel diplayed
        /// </summary>
        /// <param name="traceId">The trace Id to convert</param>
        /// <param name="channelId">The Channel Id</param>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaChannelDisplayed(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            // This initial On is always replaced by the if/else below: the channel is marked
            // displayed exactly when the trace's Enabled value is true.
            ObdeliaSettings.ObdeliaChannelDisplayed obdeliaChannelDisplayed = ObdeliaSettings.ObdeliaChannelDisplayed.ObdeliaChannelDisplayed_On;

            if (m_scopeSettings.Traces[traceId].Enabled.Value)
            {
                obdeliaChannelDisplayed = ObdeliaSettings.ObdeliaChannelDisplayed.ObdeliaChannelDisplayed_On;
            }
            else
            {
                obdeliaChannelDisplayed = ObdeliaSettings.ObdeliaChannelDisplayed.ObdeliaChannelDisplayed_Off;
            }

            // As in every per-channel converter here, only channel 1 and channel 2 have fields.
            // Any other channel id writes nothing and returns false, which fails the whole channel
            // chain.
            switch (channelId)
            {
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                {
                    m_obdeliaSettings.ChannelDisplayed1 = obdeliaChannelDisplayed;
                    foundError = true;
                    break;
                }
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                {
                    m_obdeliaSettings.ChannelDisplayed2 = obdeliaChannelDisplayed;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Probe to Channel Probe
        /// </summary>
        /// <param name="traceId">The traceId</param>
        /// <param name="channelId">The channel Id</param>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaChannelProbe(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            // This default is overwritten by every case that succeeds, so it only matters if a new
            // case forgets to set obdeliaProbeType.
            ObdeliaSettings.ObdeliaChannelProbe obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;

            // Set to true only for the four pressure and vacuum types in the next group. The
            // MT5030 and EEDM506D probes share the same DMM/test-lead choice but leave this flag
            // false.
            bool isPressureVacuumProbe = false;
            // Each application probe type maps to a hardware probe. DSP shunt amps, injector pulse
            // width, both MC dwell types, DC average volts and any unlisted type return false, so
            // a trace using one of them makes Validate fail.
            switch (m_scopeSettings.Traces[traceId].Probe.Type)
            {
                    case TraceProbe.TraceProbeType.PROBE_DIODE:
                        {
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Diode;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_DSP_SHUNT_AMPS:
                        {
                            foundError = false;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_IGNITION:
                        {
                            // Ignition probes always use the plain test-lead input, whatever the
                            // scope type, unlike the volt and amp probes below.
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                        {
                            // Reads the ScopeType that ConvertToObdeliaScopeType wrote earlier in
                            // Validate. A digital meter maps these probes to DMM_Vdc, and every
                            // other scope type maps them to AD_TestLead.
                            if (m_obdeliaSettings.ScopeType == ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_DigitalMeter)
                            {
                                obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vdc;
                            }
                            else
                            {
                                obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;
                            }
                            isPressureVacuumProbe = true;
                            foundError = true;
                            break;
                        }
                    // Plain test-lead volts and the three low-amp probes get the same mapping
                    // rule. The probes differ only through the gain and offset copied by the next
                    // two converters.
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                    case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                        {
                            if (m_obdeliaSettings.ScopeType == ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_DigitalMeter)
                            {
                                obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vdc;
                            }
                            else
                            {
                                obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;
                            }
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_OHMS:
                        {
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Ohms;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                        {
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_DutyCycle;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                        {
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_Frequency;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                        {
                            foundError = false;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                        {
                            foundError = false;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                        {
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead_PulseWidth;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                        {
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vac;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                        {
                            foundError = false;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_CAPACITANCE:
                        {
                            obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Capacitance;
                            foundError = true;
                            break;
                        }
                    case TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE:
                    case TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM:
                    case TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE:
                        {
                            if (m_obdeliaSettings.ScopeType == ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_DigitalMeter)
                            {
                                obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Vdc;
                            }
                            else
                            {
                                obdeliaProbeType = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;
                            }
                            foundError = true;
                            break;
                        }
                    default:
                        {
                            foundError = false;
                            break;
                        }
                }

            // Channel fields are written only after the probe type has mapped. A failed mapping
            // leaves this channel's probe and pressure/vacuum flag untouched.
            if (foundError)
            {
                switch (channelId)
                {
                    case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                        {
                            m_obdeliaSettings.ChannelProbe1 = obdeliaProbeType;
                            // The flag is stored beside the probe in the same branch, so both
                            // always come from the same trace.
                            m_obdeliaSettings.ChannelIsPressureVacuumProbe1 = isPressureVacuumProbe;
                            foundError = true;
                            break;
                        }
                    case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                        {
                            m_obdeliaSettings.ChannelProbe2 = obdeliaProbeType;
                            m_obdeliaSettings.ChannelIsPressureVacuumProbe2 = isPressureVacuumProbe;
                            foundError = true;
                            break;
                        }
                    default:
                        {
                            foundError = false;
                            break;
                        }
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Probe Gain to Channel Probe Gain
        /// </summary>
        /// <param name="traceId">The trace Id</param>
        /// <param name="channelId">The channel Id</param>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaChannelProbeGain(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;

            // Probe.Gain is copied unchanged. When the trigger comes from this channel,
            // ConvertToObdeliaTriggerLevel later divides the trigger level by this stored value.
            switch (channelId)
            {
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                {
                    m_obdeliaSettings.ChannelProbeGain1 = m_scopeSettings.Traces[traceId].Probe.Gain;
                    foundError = true;
                    break;
                }
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                {
                    m_obdeliaSettings.ChannelProbeGain2 = m_scopeSettings.Traces[traceId].Probe.Gain;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
            }

        /// <summary>
        /// Converts the Probe Offset to the Channel Probe Offset
        /// </summary>
        /// <param name="traceId">The trace Id to convert from</param>
        /// <param name="channelId">The channel Id to convert to</param>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaChannelProbeOffset(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;

            // Probe.Offset is copied unchanged. ConvertToObdeliaTriggerLevel adds it after the
            // division by the probe gain.
            switch (channelId)
            {
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                {
                    m_obdeliaSettings.ChannelProbeOffset1 = m_scopeSettings.Traces[traceId].Probe.Offset;
                    foundError = true;
                    break;
                }
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                {
                    m_obdeliaSettings.ChannelProbeOffset2 = m_scopeSettings.Traces[traceId].Probe.Offset;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace FullScaleValue to Channel Software Scale
        /// Note: ObdeLia Scope does not have a Vertical attrubute
        /// </summary>
        /// <param name="traceId">The trace to convert from</param>
        /// <param name="channelId">The channel to convert to</param>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaChannelScale(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            // The 5.0 starting value never reaches m_obdeliaSettings: both channel branches
            // overwrite it, and the default branch writes nothing.
            double channelSoftwareScale = 5.0;
            Trace trace = m_scopeSettings.Traces[traceId];

            switch (channelId)
            {
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                {
                    // Vacuum probes ignore the trace's full-scale value and use a fixed 0.1 minus
                    // the zero offset. With PROBE_VACUUM_100 the zero offset is -0.5, giving 0.1 -
                    // (-0.5) = 0.6. With PROBE_MT5030_VACUUM the zero offset is 0, giving 0.1.
                    if ((trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_VACUUM_100) ||
                        (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM))
                    {
                        channelSoftwareScale = (0.1 - (Double)m_obdeliaSettings.ChannelZeroOffset1);
                    }
                    else
                    {
                        // Full scale divided by (scale probe gain times zero gain), plus scale
                        // probe offset minus zero offset. For example, FullScaleValue 10,
                        // ProbeGain 2, zero gain 1, ProbeOffset 0 and zero offset 0 give 10 / 2 +
                        // 0 = 5; on PROBE_PRESSURE_100, with zero offset -0.5, the same inputs
                        // give 5.5. ProbeGain and ProbeOffset come from trace.Scale, not from the
                        // channel values copied from trace.Probe.
                        channelSoftwareScale = (((trace.Scale.FullScaleValue) /
                                                (trace.Scale.ProbeGain * (Double)m_obdeliaSettings.ChannelZeroGain1)) +
                                                (trace.Scale.ProbeOffset - (Double)m_obdeliaSettings.ChannelZeroOffset1));
                    }
                    // The result is computed in double and narrowed to float only when it is
                    // stored.
                    m_obdeliaSettings.ChannelSoftwareScale1 = (float)channelSoftwareScale;
                    foundError = true;
                    break;
                }
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                {
                    // Same computation as channel 1, reading channel 2's zero offset and zero gain
                    // instead.
                    if ((trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_VACUUM_100) ||
                        (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM))
                    {
                        channelSoftwareScale = (0.1 - (Double)m_obdeliaSettings.ChannelZeroOffset2);
                    }
                    else
                    {
                        channelSoftwareScale = (((trace.Scale.FullScaleValue) /
                                                (trace.Scale.ProbeGain * (Double)m_obdeliaSettings.ChannelZeroGain2)) +
                                                (trace.Scale.ProbeOffset - (Double)m_obdeliaSettings.ChannelZeroOffset2));
                    }
                    m_obdeliaSettings.ChannelSoftwareScale2 = (float)channelSoftwareScale;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts the Trace Coupling to a Channel Coupling
        /// </summary>
        /// <param name="traceId">The Trace to convert from</param>
        /// <param name="channelId">THe Channel to convert to</param>
        /// <returns>True if Successful</returns>
        protected bool ConvertToObdeliaChannelCoupling(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            // The DC default is replaced whenever the switch succeeds and is never stored when it
            // fails.
            ObdeliaSettings.ObdeliaChannelCoupling obdeliaChannelCoupling = ObdeliaSettings.ObdeliaChannelCoupling.ObdeliaChannelCoupling_DC;

            TraceCoupling.TraceCouplingType coupling = m_scopeSettings.Traces[traceId].Coupling.Value;
            // Only AC and DC coupling map; any other value fails this channel and therefore
            // Validate.
            switch (coupling)
            {
            case TraceCoupling.TraceCouplingType.Coupling_AC:
                {
                    obdeliaChannelCoupling = ObdeliaSettings.ObdeliaChannelCoupling.ObdeliaChannelCoupling_AC;
                    foundError = true;
                    break;
                }
            case TraceCoupling.TraceCouplingType.Coupling_DC:
                {
                    obdeliaChannelCoupling = ObdeliaSettings.ObdeliaChannelCoupling.ObdeliaChannelCoupling_DC;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }

            if (foundError)
            {
                switch (channelId)
                {
                case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                    {
                        m_obdeliaSettings.ChannelCoupling1 = obdeliaChannelCoupling;
                        foundError = true;
                        break;
                    }
                case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                    {
                        m_obdeliaSettings.ChannelCoupling2 = obdeliaChannelCoupling;
                        foundError = true;
                        break;
                    }
                default:
                    {
                        foundError = false;
                        break;
                    }
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Peak Detect to a chnnel Glitch Capture
        /// </summary>
        /// <param name="traceId">The trace to convert from</param>
        /// <param name="channelId">The channel to conver to</param>
        /// <returns>True if successful</returns>
        protected bool ConvertToObdeliaChannelGlitchCapture(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            ObdeliaSettings.ObdeliaChannelGlitchCapture obdeliaChannelGlitchCapture = ObdeliaSettings.ObdeliaChannelGlitchCapture.ObdeliaChannelGlitchCapture_Off;

            // Peak detect On turns hardware glitch capture on. Off and Disabled both turn it off,
            // and any other status fails the channel.
            TracePeakDetect.PeakDetectStatus peakDetect = m_scopeSettings.Traces[traceId].PeakDetect.Value;
            switch (peakDetect)
            {
            case TracePeakDetect.PeakDetectStatus.On:
                {
                    obdeliaChannelGlitchCapture = ObdeliaSettings.ObdeliaChannelGlitchCapture.ObdeliaChannelGlitchCapture_On;
                    foundError = true;
                    break;
                }
            // A disabled peak-detect state is treated as Off, so it does not fail
            // validation.
            case TracePeakDetect.PeakDetectStatus.Off:
            case TracePeakDetect.PeakDetectStatus.Disabled:
                {
                    obdeliaChannelGlitchCapture = ObdeliaSettings.ObdeliaChannelGlitchCapture.ObdeliaChannelGlitchCapture_Off;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }

            // The channel field is written only when the status mapped; otherwise the channel's
            // glitch-capture setting keeps its default.
            if (foundError)
            {
                switch (channelId)
                {
                case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                    {
                        m_obdeliaSettings.ChannelGlitchCapture1 = obdeliaChannelGlitchCapture;
                        foundError = true;
                        break;
                    }
                case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                    {
                        m_obdeliaSettings.ChannelGlitchCapture2 = obdeliaChannelGlitchCapture;
                        foundError = true;
                        break;
                    }
                default:
                    {
                        foundError = false;
                        break;
                    }
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Trigger Level To Channel Threshold
        /// </summary>
        /// <param name="traceId">The trace Id to convert from</param>
        /// <param name="channelId">The channel Id to convert to</param>
        /// <returns>True if successful</returns>
        protected bool ConvertToObdeliaChannelThresholdLevel(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;

            switch (channelId)
            {
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                {
                    // Both channels take their own trace's ThresholdValue1 as it stands. Unlike
                    // the trigger level, it is not converted through the channel's probe gain or
                    // offset.
                    m_obdeliaSettings.ChannelThresholdLevel1 = m_scopeSettings.Traces[traceId].ThresholdValue1.Value;
                    foundError = true;
                    break;
                }
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                {
                    m_obdeliaSettings.ChannelThresholdLevel2 = m_scopeSettings.Traces[traceId].ThresholdValue1.Value;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
            }

        /// <summary>
        /// Converts Trace Trigger Slope to Channel Threshold Value
        /// </summary>
        /// <param name="traceId">The trace Id to convert from</param>
        /// <param name="channelId">The channel Id to convert to</param>
        /// <returns>True if Sucessful</returns>
        protected bool ConvertToObdeliaChannelThresholdSlope(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            ObdeliaSettings.ObdeliaChannelThresholdSlope obdeliaChannelThresholdSlope = ObdeliaSettings.ObdeliaChannelThresholdSlope.ObdeliaChannelThresholdSlope_Rising;

            // Up maps to rising and Down to falling. Unlike the trigger slope, this per-channel
            // threshold slope is never swapped for an inverted trace.
            ThresholdSlope.ThresholdSlopeType thresholdSlope = m_scopeSettings.Traces[traceId].ThresholdSlope.Slope;
            switch (thresholdSlope)
            {
            case ThresholdSlope.ThresholdSlopeType.Up:
                {
                    obdeliaChannelThresholdSlope = ObdeliaSettings.ObdeliaChannelThresholdSlope.ObdeliaChannelThresholdSlope_Rising;
                    foundError = true;
                    break;
                }
            case ThresholdSlope.ThresholdSlopeType.Down:
                {
                    obdeliaChannelThresholdSlope = ObdeliaSettings.ObdeliaChannelThresholdSlope.ObdeliaChannelThresholdSlope_Falling;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }

            if (foundError)
            {
                switch (channelId)
                {
                case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                    {
                        m_obdeliaSettings.ChannelThresholdSlope1 = obdeliaChannelThresholdSlope;
                        foundError = true;
                        break;
                    }
                case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                    {
                        m_obdeliaSettings.ChannelThresholdSlope2 = obdeliaChannelThresholdSlope;
                        foundError = true;
                        break;
                    }
                default:
                    {
                        foundError = false;
                        break;
                    }
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Zero Offset
        /// </summary>
        /// <param name="traceId">Trace Id that has been changed</param>
        /// <param name="channelId">Corresponding Channel Id</param>
        /// <returns>True if Successful</returns>
        protected bool ConvertToObdeliaChannelZeroOffset(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            // The zero offset is 0 for every probe except the ones matched below.
            float channelZeroOffset = 0.0f;
            Trace trace = m_scopeSettings.Traces[traceId];

            // VACUUM_100, PRESSURE_100 and PRESSURE_500 get -0.5 under any coupling. PRESSURE_5000
            // gets it only with DC coupling and keeps 0 with AC or any other coupling.
            if ((trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_VACUUM_100) ||
                (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_100) ||
                (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_500) ||
                ((trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_5000) && (trace.Coupling.Value == TraceCoupling.TraceCouplingType.Coupling_DC)))
            {
                channelZeroOffset = -0.5f;
            }
            // The value is written before ConvertToObdeliaChannelScale runs, which reads it back
            // from m_obdeliaSettings.
            switch (channelId)
            {
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                {
                    m_obdeliaSettings.ChannelZeroOffset1 = channelZeroOffset;
                    foundError = true;
                    break;
                }
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                {
                    m_obdeliaSettings.ChannelZeroOffset2 = channelZeroOffset;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Zero Gain
        /// </summary>
        /// <param name="traceId">Trace Id that has been changed</param>
        /// <param name="channelId">Corresponding Channel Id</param>
        /// <returns>True if Successful</returns>
        protected bool ConvertToObdeliaChannelZeroGain(TraceId traceId, ObdeliaSettings.ObdeliaChannelId channelId)
        {
            bool foundError = false;
            // A gain of 1.0 leaves the full-scale term of the scale formula unchanged.
            // ConvertToObdeliaChannelScale uses the zero gain only in its non-vacuum branch, so
            // for PROBE_VACUUM_100 and PROBE_MT5030_VACUUM the -1.0 set here does not affect the
            // software scale.
            float channelZeroGain = 1.0f;
            Trace trace = m_scopeSettings.Traces[traceId];
            // TraceProbe.IsVacuumProbe decides which types count as vacuum here, rather than the
            // explicit type lists used by the zero offset and scale steps.
            if(trace.Probe.IsVacuumProbe(trace.Probe.Type))
            {
                channelZeroGain = -1.0f;
            }
            switch (channelId)
            {
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1:
                {
                    m_obdeliaSettings.ChannelZeroGain1 = channelZeroGain;
                    foundError = true;
                    break;
                }
            case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2:
                {
                    m_obdeliaSettings.ChannelZeroGain2 = channelZeroGain;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
        }

        #endregion

        #region Sweep
        /// <summary>
        /// Converts Trace Sweap to Hardware sweep
        /// </summary>
        /// <returns></returns>
        protected bool ConvertToObdeliaSweepHardware()
        {
            bool foundError = false;

            // Only a time-based sweep converts; any other sweep type fails Validate. Both sides
            // are cast to int, so the comparison is by underlying enum value.
            if ((int)(m_scopeSettings.Sweep.Type) == (int)Sweep.SweepType.Time)
            {
                foundError = false;
                // Looks up the hardware sweep whose Value equals the requested seconds converted
                // to float. The match is exact: a request of 0.5 seconds succeeds only if the list
                // holds an entry of exactly 0.5f. The first equal entry wins, and no match leaves
                // SweepHardware unset and returns false.
                foreach (ObdeliaSweep obdeliaSweep in m_obdeliaSettings.GetSweepList())
                {
                    if (obdeliaSweep.Value == (float)(m_scopeSettings.Sweep.Seconds))
                    {
                        m_obdeliaSettings.SweepHardware = obdeliaSweep.SweepHardware;
                        foundError = true;
                        break;
                    }
                }
            }
            else
            {
                foundError = false;
            }
            return foundError;
        }
        #endregion

        #region Trigger
        /// <summary>
        /// Converts Trace Trigger 
        /// </summary>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaTrigger()
        {
            // Level and delay always return true, so a trigger failure can only come from the
            // source, mode or slope step.
            bool foundError = false;
            // Source must come first. Mode and Level both branch on the TriggerSource already
            // written to m_obdeliaSettings.
            if (ConvertToObdeliaTriggerSource() &&
                ConvertToObdeliaTriggerMode() &&
                ConvertToObdeliaTriggerSlope() &&
                ConvertToObdeliaTriggerLevel() &&
                ConvertToObdeliaTriggerDelay())
            {
                foundError = true;
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Source To Channel Source
        /// </summary>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaTriggerSource()
        {
            bool foundError = false;
            // Only a trace source or no source can convert; any other source type fails.
            TriggerSource.SourceType triggerSource = m_scopeSettings.SelectedTriggers.Source.Type;

            switch (triggerSource)
            {
            case TriggerSource.SourceType.Trace:
                {
                    if (m_scopeSettings.SelectedTriggers.AssociatedTrace != null)
                    {
                        // The trace id is matched against the literal numbers 1 and 2 rather than
                        // through ObdeliaChannelId. A trigger on any other trace fails, even if
                        // that trace converted to a channel.
                        switch (m_scopeSettings.SelectedTriggers.AssociatedTrace.Id.Value)
                        {
                        case 1:
                        {
                            m_obdeliaSettings.TriggerSource = ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_Channel1;
                            foundError = true;
                            break;
                        }
                        case 2:
                        {
                            m_obdeliaSettings.TriggerSource = ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_Channel2;
                            foundError = true;
                            break;
                        }
                        default:
                        {
                            foundError = false;
                            break;
                        }
                        }
                    }
                    else
                    {
                        // A trace-sourced trigger with no associated trace fails instead of
                        // falling back to no source.
                        foundError = false;
                    }
                        break;
                    }
            case TriggerSource.SourceType.None:
                {
                    // With no source, ConvertToObdeliaTriggerMode forces Automatic mode and
                    // ConvertToObdeliaTriggerLevel passes the level through unscaled.
                    m_obdeliaSettings.TriggerSource = ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_None;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            return foundError;
        }

        /// <summary>
        /// Convert Trace Mode to Channel Mode
        /// </summary>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaTriggerMode()
        {
            bool foundError = false;

            // Auto maps to Automatic and Normal to Normal; any other mode returns false.
            TriggerMode.TriggerModeType triggerMode = m_scopeSettings.SelectedTriggers.Mode.Value;

            switch (triggerMode)
            {
            case (TriggerMode.TriggerModeType.Auto):
                {
                    m_obdeliaSettings.TriggerMode = ObdeliaSettings.ObdeliaTriggerMode.ObdeliaTriggerMode_Automatic;
                    foundError = true;
                    break;
                }
            case (TriggerMode.TriggerModeType.Normal):
                {
                    m_obdeliaSettings.TriggerMode = ObdeliaSettings.ObdeliaTriggerMode.ObdeliaTriggerMode_Normal;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }
            // Switch From 1.9.8 Change to Allow Any Source to Have Any Mode and ignore Trigger Mode
            if (m_obdeliaSettings.TriggerSource == ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_None)
            {
                // This override does not change the return value. An unmapped mode still fails the
                // step even when there is no source, and the override then only affects the
                // discarded object.
                m_obdeliaSettings.TriggerMode = ObdeliaSettings.ObdeliaTriggerMode.ObdeliaTriggerMode_Automatic;
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Slope to Channel Slope
        /// </summary>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaTriggerSlope()
        {
            bool foundError = false;

            // Up maps to rising and Down to falling before any inversion is applied below.
            TriggerSlope.SlopeType triggerSlope = m_scopeSettings.SelectedTriggers.Slope.Value;
            switch (triggerSlope)
            {
            case (TriggerSlope.SlopeType.Up):
                {
                    m_obdeliaSettings.TriggerSlope = ObdeliaSettings.ObdeliaTriggerSlope.ObdeliaTriggerSlope_Rising;
                    foundError = true;
                    break;
                }
            case (TriggerSlope.SlopeType.Down):
                {
                    m_obdeliaSettings.TriggerSlope = ObdeliaSettings.ObdeliaTriggerSlope.ObdeliaTriggerSlope_Falling;
                    foundError = true;
                    break;
                }
            default:
                {
                    foundError = false;
                    break;
                }
            }

            // The inversion check reads the associated trace through
            // m_scopeSettings.Triggers.SelectedTrigger, whereas the slope itself came from
            // SelectedTriggers.
            if (m_scopeSettings.Triggers.SelectedTrigger.AssociatedTrace != null)
            {
                if (m_scopeSettings.Triggers.SelectedTrigger.AssociatedTrace.Inverted.Value == true)
                {
                    // An inverted trace swaps the mapped slope, so Up on an inverted trace becomes
                    // Falling. The swap also runs when the slope failed to map, but the method
                    // then returns false and Validate discards the object.
                    if (m_obdeliaSettings.TriggerSlope == ObdeliaSettings.ObdeliaTriggerSlope.ObdeliaTriggerSlope_Falling)
                    {
                        m_obdeliaSettings.TriggerSlope = ObdeliaSettings.ObdeliaTriggerSlope.ObdeliaTriggerSlope_Rising;
                    }
                    else
                    {
                        m_obdeliaSettings.TriggerSlope = ObdeliaSettings.ObdeliaTriggerSlope.ObdeliaTriggerSlope_Falling;
                    }
                }
            }
            return foundError;
        }

        /// <summary>
        /// Converts Trace Level Valid To Channel Level
        /// </summary>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaTriggerLevel()
        {
            // The application level is narrowed to float before any scaling.
            float trigLevel = (float)(m_scopeSettings.SelectedTriggers.Level.Value);
            float channelTriggerLevel = 0.0f;

            // Converts the level back into channel units by dividing by the source channel's probe
            // gain and adding its probe offset, both copied in the channel step. Example: level
            // 12, gain 10 and offset 0.5 give 12 / 10 + 0.5 = 1.7. With no source, the level is
            // stored unchanged.
            switch (m_obdeliaSettings.TriggerSource)
            {
            case ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_Channel1:
                {
                    channelTriggerLevel = (trigLevel / m_obdeliaSettings.ChannelProbeGain1) + m_obdeliaSettings.ChannelProbeOffset1;
                    break;
                }
            case ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_Channel2:
                {
                    channelTriggerLevel = (trigLevel / m_obdeliaSettings.ChannelProbeGain2) + m_obdeliaSettings.ChannelProbeOffset2;
                    break;
                }
            case ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_None:
                {
                    channelTriggerLevel = trigLevel;
                    break;
                }
            default:
                {
                    // Validate never reaches this branch, because the source step has already
                    // succeeded and only ever writes Channel1, Channel2 or None.
                    throw new Exception("Invalid ObdeliaTraceScale");
                }
            }

            m_obdeliaSettings.TriggerLevel = channelTriggerLevel;
            // Always true; the only way this step fails is the exception above.
            return true;
        }

        /// <summary>
        /// Converts Trace Delay to Channel Delay
        /// </summary>
        /// <returns>True if sucessful</returns>
        protected bool ConvertToObdeliaTriggerDelay()
        {
            // The delay is copied as it stands, narrowed to float, with no range check in this
            // method.
            m_obdeliaSettings.TriggerDelay = (float)m_scopeSettings.SelectedTriggers.Delay.Value;
            return true;
        }
        #endregion
    }
}
