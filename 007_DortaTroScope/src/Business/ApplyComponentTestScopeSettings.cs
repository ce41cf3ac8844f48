/*
 * Translates a dictionary of component-test meter settings into calls on an
 * IScopeBusinessSettingsCommands object. Each entry is keyed by a name such as TRACE1SCALE and
 * holds a numeric code. Apply drops names that SettingsComparer does not recognize and sorts the
 * rest by that comparer's weights. It then sets the scope type from the VIEW entry and walks the
 * sorted entries, handing each one to a per-setting helper. The helpers share the commands object,
 * the converter and the current ScopeSettings through fields that Apply fills, so they only work
 * inside an Apply call.
 */
using System;
using System.Collections.Generic;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Business.Interfaces;

namespace Dortatro.Scope.Business
{
    public class ApplyComponentTestScopeSettings
    {
        /// <summary>
        /// These are the codes the VIEW entry may carry. MapScopeType compares the raw value to
        /// them exactly, so " 0" or "00" falls through to the graphing meter default.
        /// </summary>
        private const string ViewSettingLabscope = "0";
        private const string ViewSettingDigitalMeter = "1";
        private const string ViewSettingGraphingMeter = "2";

        /// <summary>
        /// Receives every change. Apply assigns it before any helper runs, so the helpers must only
        /// be reached through Apply.
        /// </summary>
        private IScopeBusinessSettingsCommands settingsCommands;
        /// <summary>
        /// Holds the commands object's ScopeSettings, which the helpers read trace lists, probes,
        /// triggers and sweeps from.
        /// </summary>
        private ScopeSettings settings;
        /// <summary>
        /// Maps the numeric codes in the input to sweeps, probe types, couplings, peak detect,
        /// filters, slopes and modes. A new instance is created on each Apply.
        /// </summary>
        private ComponentTestScopeSettingsConverter converter;
        private ScopeHardwareType hardwareType;

        /// <summary>
        /// SetTraceScale converts pressure and vacuum scale codes into this unit and then sends it
        /// as the pressure or vacuum display unit. It defaults to psi and must be set before Apply
        /// to take effect.
        /// </summary>
        private TraceScale.Units userPressureVacuumUnit = TraceScale.Units.psi;
        public TraceScale.Units UserPressureVacuumUnit
        {
            get { return userPressureVacuumUnit; }
            set { userPressureVacuumUnit = value; }
        }



        /// <summary>
        /// Chooses the scope type from the VIEW entry: "0" gives lab scope and "1" gives digital
        /// meter. A missing entry or any other value, "2" included, gives graphing meter. The value
        /// is compared as stored, with no trimming or case change.
        /// </summary>
        private ScopeType MapScopeType(SortedDictionary<string, string> meterSettingsList)
        {
            ScopeType scopeType = ScopeType.ScopeType_GraphingMeter;
            if(meterSettingsList.ContainsKey("VIEW"))
            {
                string viewValue = meterSettingsList["VIEW"];

                if(viewValue == ViewSettingLabscope)
                {
                    scopeType = ScopeType.ScopeType_LabScope;
                }
                else if(viewValue == ViewSettingDigitalMeter)
                {
                    scopeType = ScopeType.ScopeType_DigitalMeter;
                }
                else if(viewValue == ViewSettingGraphingMeter)
                {
                    scopeType = ScopeType.ScopeType_GraphingMeter;
                }
            }
            return scopeType;




        }

        /// <summary>
        /// True only when the first key matching scaleKey (after trim and upper case) has a value
        /// among the listed scale codes, so positions and levels given for it are read as
        /// millivolts. A missing key or any exception gives false.
        /// </summary>
        private bool RequiresMilliScaleConversion(Dictionary<string, string> meterSettingsList, string scaleKey, string originalTracePosition)
        {
            bool requiresConversion = false;
            try
            {


                // The raw input is searched, not Apply's filtered copy. So a key such as "
                // trace1scale ", which Apply discarded because of its spaces, still decides the
                // conversion here, and with the value " 93 " the result is true.
                foreach (string representativeScaleKey in meterSettingsList.Keys)
                {
                    if (representativeScaleKey.ToUpper().Trim().Equals(scaleKey))
                    {
                        string scaleValue = meterSettingsList[representativeScaleKey].Trim();
                        
                        //Codes not listed here give false.
                        if(scaleValue != "0" && // full scale 0.1
                            scaleValue != "1" && // full scale 0.2
                            scaleValue != "2" && // full scale 0.5
                            scaleValue != "113" && // full scale 0.4
                            scaleValue != "19" && // full scale 0.5
                            scaleValue != "93" && // full scale 0.005
                            scaleValue != "94" && // full scale 0.01
                            scaleValue != "95" && // full scale 0.025
                            scaleValue != "96" && // full scale 0.05
                            scaleValue != "97" && // full scale 0.1
                            scaleValue != "98" && // full scale 0.25
                            scaleValue != "99") // full scale 0.5
                            break;

                        requiresConversion = true;
                        break;
                    }

                }
            }
            catch(Exception)
            {
            }
            return requiresConversion;
        }


        /// <summary>
        /// Returns 1 without any change when cmds or the input is null. Otherwise it returns the
        /// number of entries that were blank or whose handling threw. Entries skipped by a guard
        /// are not counted: wrong scope type, a trigger source already changed, a trace number
        /// above the trace count, or a delay out of range.
        /// </summary>
        public int Apply(IScopeBusinessSettingsCommands cmds, Dictionary<string, string> meterSettingsList, ScopeHardwareType hardwareType)
        {
            if (cmds == null || meterSettingsList == null)
            {
                return 1;
            }

            this.settingsCommands = cmds;
            this.hardwareType = hardwareType;
            this.converter = new ComponentTestScopeSettingsConverter();

            int retVal = 0;

            // The comparer orders keys by weight. VIEW comes first, then channel count, then each
            // trace's probe before its scale, and sweep before the trigger settings. SetTraceScale
            // looks the scale up in the probe's own list, and the trigger delay is checked against
            // the current sweep.
            SortedDictionary<string, string> settings = new SortedDictionary<string, string>(new SettingsComparer());
            foreach (KeyValuePair<string, string> pair in meterSettingsList)
            {
                // Unknown names are dropped here rather than counted as errors. Names that differ
                // only in case collapse to one upper-case key, and the first one enumerated wins.
                if (SettingsComparer.GetMeterSettingWeighting(pair.Key) != SettingsComparer.UNRECOGNIZEDSETTING)
                {
                    if (settings.ContainsKey(pair.Key.ToUpper()) == false)
                    {
                        settings.Add(pair.Key.ToUpper(), pair.Value);
                    }
                }
            }
            // The scope type is set before any other entry because the sweep and trigger cases
            // below test it.
            this.settingsCommands.SetScopeType(MapScopeType(settings));
            this.settings = this.settingsCommands.ScopeSettings;

            foreach (KeyValuePair<string, string> pair in settings)
            {
                
                bool isMilliScaleConversion = false;
                
                string key = pair.Key.Trim().ToUpper();
                // Values are trimmed and upper-cased before any case parses them.
                string value = pair.Value == null ? null : pair.Value.Trim().ToUpper();
                // Re-read on each pass so that guards and lookups see whatever settings the
                // commands object returns after the entries already applied, such as a new scope
                // type or sweep.
                this.settings = this.settingsCommands.ScopeSettings;

                // The key always comes from a recognized name, so in practice this catches a null
                // value or one that is empty after trimming. It counts one error and moves on.
                if (key == null || value == null || key.Length == 0 || value.Length == 0)
                {
                    retVal++;
                    continue;
                }

                // Exceptions from parsing or lookups are caught per entry, so one bad value does
                // not stop the rest.
                try
                {
                    switch (key)
                    {
                        case "NUMBEROFCHANNELS":
                            {
                                // Enables traces 1 to n and disables the rest. For "2" with four
                                // traces, traces 1 and 2 are on and 3 and 4 are off; "0" or a
                                // negative count turns all of them off.
                                int numberOfChannels = int.Parse(value);
                                for (int idx = 0; idx < this.settings.Traces.Count; idx++)
                                {
                                    Trace trace = this.settings.Traces[new TraceId(idx + 1)];
                                    if (idx < numberOfChannels)
                                    {
                                        this.settingsCommands.SetTraceEnabled(trace.Id, new TraceEnabled(true));
                                    }
                                    else
                                    {
                                        this.settingsCommands.SetTraceEnabled(trace.Id, new TraceEnabled(false));
                                    }
                                }
                            }
                            break;
                        case "SWEEPRATE":
                            {
                                if (this.settings.ScopeType == ScopeType.ScopeType_DigitalMeter ||
                                    this.settings.ScopeType == ScopeType.ScopeType_IgnitionScope)
                                {
                                    // don't allow change to increase sweep rate for Digital Meter and Ignition Scope
                                    break;
                                }
                                // The code goes through converter.SweepDictionary to a key of the
                                // scope's own Sweeps list. An unknown code or key throws, and the
                                // catch below counts it.
                                this.settingsCommands.SetSweep(this.settings.Sweeps[converter.SweepDictionary[int.Parse(value)]]);
                                
                            }
                            break;
                        case "TRIGGERSOURCE":
                            {
                                // Trigger entries are skipped without counting an error for
                                // digital meter, ignition scope and graphing meter views, despite
                                // the comment below. They are also skipped once the trigger list
                                // records a previous trigger source.
                                if (this.settings.ScopeType == ScopeType.ScopeType_DigitalMeter ||
                                    this.settings.ScopeType == ScopeType.ScopeType_IgnitionScope ||
                                    this.settings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                                {
                                    // don't allow change to increase trigger source for Digital Meter and Ignition Scope
                                    break;
                                }
                                else if (HasTriggerSourceBeenChanged(this.settings))
                                {
                                    break;
                                }

                                // A value that does not parse is counted as an error, but an
                                // out-of-range code is ignored inside SetTriggerSource.
                                SetTriggerSource(value);
                            }
                            break;
                        case "TRIGGERDELAY":
                            {
                                if (this.settings.ScopeType == ScopeType.ScopeType_DigitalMeter ||
                                    this.settings.ScopeType == ScopeType.ScopeType_IgnitionScope ||
                                    this.settings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                                {
                                    // don't allow change to increase trigger delay for Digital Meter and Ignition Scope
                                    break;
                                }
                                else if (HasTriggerSourceBeenChanged(this.settings))
                                {
                                    break;
                                }

                                double delay = double.Parse(value);

                                // The delay must lie between 0 and the current sweep length in
                                // seconds, inclusive. With a 0.5 s sweep, "0.7" is ignored and not
                                // counted. A NaN fails both comparisons and is skipped too.
                                if (!(delay >= 0.0) || !(delay <= this.settings.Sweep.Seconds))
                                {
                                    break;
                                }

                                this.settingsCommands.SetTriggerDelay(new TriggerDelay(delay));
                            }
                            break;
                        case "TRIGGERLEVEL":
                            {
                                if (this.settings.ScopeType == ScopeType.ScopeType_DigitalMeter ||
                                    this.settings.ScopeType == ScopeType.ScopeType_IgnitionScope ||
                                    this.settings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                                {
                                    // don't allow change to increase trigger level for Digital Meter and Ignition Scope
                                    break;
                                }
                                else if (HasTriggerSourceBeenChanged(this.settings))
                                {
                                    break;
                                }



                                double lvl = double.Parse(value);
                                // The level is divided by 1000 whenever trace 1's scale code is
                                // one of the millivolt codes, whichever trace the trigger follows.
                                // For "250" with TRACE1SCALE "2", the level becomes 0.25.
                                if (RequiresMilliScaleConversion(meterSettingsList, "TRACE1SCALE", value))
                                {
                                    lvl /= 1000;
                                }
                                // If the trigger's trace is inverted, the sign is flipped, so 0.25
                                // becomes -0.25. Invert entries sort ahead of all trigger entries.
                                Trace associatedTrace = this.settings.SelectedTriggers.AssociatedTrace;
                                if (associatedTrace!=null && associatedTrace.Inverted.Value)
                                {
                                    lvl *= -1;
                                }
                                this.settingsCommands.SetTriggerLevel(new TriggerLevel(lvl));
                            }
                            break;
                        case "TRIGGERSLOPE":
                            {
                                if (this.settings.ScopeType == ScopeType.ScopeType_DigitalMeter ||
                                    this.settings.ScopeType == ScopeType.ScopeType_IgnitionScope ||
                                    this.settings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                                {
                                    // don't allow change to increase trigger slope for Digital Meter and Ignition Scope
                                    break;
                                }
                                else if (HasTriggerSourceBeenChanged(this.settings))
                                {
                                    break;
                                }


                                // The slope code is mapped through
                                // converter.TriggerSlopeDictionary, and an unknown code throws to
                                // the catch below. The mode case further down works the same way
                                // with its own dictionary.
                                this.settingsCommands.SetTriggerSlope(new TriggerSlope(this.converter.TriggerSlopeDictionary[int.Parse(value)]));

                            }
                            break;
                        case "TRIGGERMODE":
                            {
                                if (this.settings.ScopeType == ScopeType.ScopeType_DigitalMeter ||
                                    this.settings.ScopeType == ScopeType.ScopeType_IgnitionScope ||
                                    this.settings.ScopeType == ScopeType.ScopeType_GraphingMeter)
                                {
                                    // don't allow change to increase trigger mode for Digital Meter and Ignition Scope
                                    break;
                                }
                                else if (HasTriggerSourceBeenChanged(this.settings))
                                {
                                    break;
                                }

                                this.settingsCommands.SetTriggerMode(new TriggerMode(this.converter.TriggerModeDictionary[int.Parse(value)]));
                            }
                            break;
                        // Each trace case forwards to a helper along with the trace number. The
                        // helpers ignore numbers above the scope's trace count, so TRACE4 entries
                        // do nothing on a scope with fewer traces.
                        case "TRACE1PROBE":
                            {
                                SetTraceProbe(1, value);
                            }
                            break;
                        case "TRACE1SCALE":
                            {
                                SetTraceScale(1, value);
                            }
                            break;
                        case "TRACE1COUPLING":
                            {
                                SetTraceCoupling(1, value);
                            }
                            break;
                        case "TRACE1PEAKDETECT":
                            {
                                SetTracePeakDetect(1, value);
                            }
                            break;
                        case "TRACE1FILTER":
                            {
                                SetTraceFilter(1, value);
                            }
                            break;
                        case "TRACE1POSITION":
                            {
                                // Whether the position is in millivolts depends on the same
                                // trace's scale code in the raw input, not on the scale already
                                // applied.
                                isMilliScaleConversion = RequiresMilliScaleConversion(meterSettingsList, "TRACE1SCALE", value);
                                SetTracePosition(1, value, isMilliScaleConversion);
                            }
                            break;
                        case "TRACE1INVERT":
                            {
                                SetTraceInverted(1, value);
                            }
                            break;
                        // Threshold value and slope entries exist only for trace 1.
                        case "TRACE1THRESHOLDVALUE":
                            {
                                SetTraceThresholdLevel(1, value);
                            }
                            break;
                        case "TRACE1THRESHOLDSLOPE":
                            {
                                SetTraceThresholdSlope(1, value);
                            }
                            break;
                        case "TRACE2PROBE":
                            {
                                SetTraceProbe(2, value);
                            }
                            break;
                        case "TRACE2SCALE":
                            {
                                SetTraceScale(2, value);
                            }
                            break;                            
                        case "TRACE2COUPLING":
                            {
                                SetTraceCoupling(2, value);
                            }
                            break;
                        case "TRACE2PEAKDETECT":
                            {
                                SetTracePeakDetect(2, value);
                            }
                            break;
                        case "TRACE2FILTER":
                            {
                                SetTraceFilter(2, value);
                            }
                            break;
                        case "TRACE2POSITION":
                            {
                                isMilliScaleConversion = RequiresMilliScaleConversion(meterSettingsList, "TRACE2SCALE", value);
                                SetTracePosition(2, value, isMilliScaleConversion);
                            }
                            break;
                        case "TRACE2INVERT":
                            {
                                SetTraceInverted(2, value);
                            }
                            break;
                        case "TRACE3PROBE":
                            {
                                SetTraceProbe(3, value);
                            }
                            break;
                        case "TRACE3SCALE":
                            {
                                SetTraceScale(3, value);
                            }
                            break;
                        case "TRACE3COUPLING":
                            {
                                SetTraceCoupling(3, value);
                            }
                            break;
                        case "TRACE3PEAKDETECT":
                            {
                                SetTracePeakDetect(3, value);
                            }
                            break;
                        case "TRACE3FILTER":
                            {
                                SetTraceFilter(3, value);
                            }
                            break;
                        case "TRACE3POSITION":
                            {
                                isMilliScaleConversion = RequiresMilliScaleConversion(meterSettingsList, "TRACE3SCALE", value);
                                SetTracePosition(3, value, isMilliScaleConversion);
                            }
                            break;
                        case "TRACE3INVERT":
                            {
                                SetTraceInverted(3, value);
                            }
                            break;
                        case "TRACE4PROBE":
                            {
                                SetTraceProbe(4, value);
                            }
                            break;
                        case "TRACE4SCALE":
                            {
                                SetTraceScale(4, value);
                            }
                            break;
                        case "TRACE4COUPLING":
                            {
                                SetTraceCoupling(4, value);
                            }
                            break;
                        case "TRACE4PEAKDETECT":
                            {
                                SetTracePeakDetect(4, value);
                            }
                            break;
                        case "TRACE4FILTER":
                            {
                                SetTraceFilter(4, value);
                            }
                            break;
                        case "TRACE4POSITION":
                            {
                                isMilliScaleConversion = RequiresMilliScaleConversion(meterSettingsList, "TRACE4SCALE", value);
                                SetTracePosition(4, value, isMilliScaleConversion);
                            }
                            break;
                        case "TRACE4INVERT":
                            {
                                SetTraceInverted(4, value);
                            }
                            break;
                        // MapScopeType already used VIEW before the loop, so nothing more is done
                        // here.
                        case "VIEW":
                            {
                                //nothing special.
                            }
                            break;
                        default:
                            {
                                //nothing special.
                            }
                            break;

                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and counted, and processing continues with the next
                    // entry.
                    Logging.Error("Error Message: ", ex);
                    retVal++;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Codes 0 to 3 select the trigger at that index in settings.Triggers when it exists, 4
        /// selects a cylinder source and 5 selects the none trigger. Other codes, and indexes
        /// beyond the trigger count, are ignored without error; for example "2" on a scope with two
        /// triggers does nothing.
        /// </summary>
        private void SetTriggerSource(string value)
        {
            int intValue = int.Parse(value);
            switch (intValue)
            {
                case 0:
                    {
                        if (this.settings.Triggers.Count > intValue)
                        {
                            this.settingsCommands.SetTriggerSource(this.settings.Triggers[intValue].Source);
                        }
                        break;
                    }
                case 1:
                    {
                        if (this.settings.Triggers.Count > intValue)
                        {
                            this.settingsCommands.SetTriggerSource(this.settings.Triggers[intValue].Source);
                        }
                        break;
                    }
                case 2:
                    {
                        if (this.settings.Triggers.Count > intValue)
                        {
                            this.settingsCommands.SetTriggerSource(this.settings.Triggers[intValue].Source);
                        }
                        break;
                    }
                case 3:
                    {
                        if (this.settings.Triggers.Count > intValue)
                        {
                            this.settingsCommands.SetTriggerSource(this.settings.Triggers[intValue].Source);
                        }
                        break;
                    }
                case 4:
                    {
                        // Unlike codes 0 to 3, the cylinder source is built new rather than taken
                        // from the trigger list.
                        this.settingsCommands.SetTriggerSource(new TriggerSource(TriggerSource.SourceType.Cylinder));
                        break;
                    }
                case 5:
                    {
                        this.settingsCommands.SetTriggerSource(this.settings.Triggers.NoneTrigger.Source);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps the code to a probe type, then takes the matching probe object from
        /// settings.Probes. A code or type missing from either one throws to Apply's catch.
        /// </summary>
        private void SetTraceProbe(int traceId, string value)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)

            {
                Trace trace = this.settings.Traces[new TraceId(traceId)];

                TraceProbe.TraceProbeType probeType = this.converter.ProbeDictionary[int.Parse(value)];
                this.settingsCommands.SetTraceProbe(trace.Id, this.settings.Probes[probeType]);
            }
        }

        /// <summary>
        /// Coupling, peak detect and filter follow the same pattern. Each checks the trace number,
        /// maps the code through its converter dictionary, wraps the result and sends it for that
        /// trace.
        /// </summary>
        private void SetTraceCoupling(int traceId, string value)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                Trace trace = this.settings.Traces[new TraceId(traceId)];
                this.settingsCommands.SetTraceCoupling(trace.Id, new TraceCoupling(this.converter.CouplingDictionary[int.Parse(value)]));
            }
        }

        private void SetTracePeakDetect(int traceId, string value)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                Trace trace = this.settings.Traces[new TraceId(traceId)];
                this.settingsCommands.SetTracePeakDetect(trace.Id, new TracePeakDetect(this.converter.PeakDetectDictionary[int.Parse(value)]));
            }
        }

        private void SetTraceFilter(int traceId, string value)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                Trace trace = this.settings.Traces[new TraceId(traceId)];
                this.settingsCommands.SetTraceFilter(trace.Id, new TraceFilter(this.converter.FilterDictionary[int.Parse((value))]));
            }
        }

        /// <summary>
        /// Code 0 means Up and any other integer means Down, so "1" and "7" both give Down.
        /// </summary>
        private void SetTraceThresholdSlope(int traceId, string slope)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                ThresholdSlope thresholdSlope = new ThresholdSlope();
                thresholdSlope.Slope = (int.Parse(slope) == 0) ? ThresholdSlope.ThresholdSlopeType.Up : ThresholdSlope.ThresholdSlopeType.Down;

                Trace trace = this.settings.Traces[new TraceId(traceId)];
                this.settingsCommands.SetTraceThresholdSlope(trace.Id, thresholdSlope);
            }
        }

        /// <summary>
        /// The threshold is parsed as a float and passed on as is, with no millivolt scaling.
        /// </summary>
        private void SetTraceThresholdLevel(int traceId, string value)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                ThresholdValue thresholdValue = new ThresholdValue();
                thresholdValue.Value = float.Parse(value);

                Trace trace = this.settings.Traces[new TraceId(traceId)];
                this.settingsCommands.SetTraceThresholdLevel(trace.Id, thresholdValue);
            }
        }

        /// <summary>
        /// Maps the scale code to a full-scale value and adjusts it for hardware and probe. It then
        /// uses that value as the key into the trace probe's own scale list, and a value missing
        /// there throws to Apply's catch.
        /// </summary>
        private void SetTraceScale(int traceId, string settingValue)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                Trace trace = this.settings.Traces[new TraceId(traceId)];

                // Code 134 takes the auto-scale path only on a digital meter. On any other scope
                // type it goes through the ordinary dictionary lookup like any other code.
                int intVal = int.Parse(settingValue);

                //Int Value 134 is AUTO indicating set trace to auto scale.
                if(intVal == 134 && this.settings.ScopeType == ScopeType.ScopeType_DigitalMeter)
                {
                    this.settingsCommands.SetTraceAutoScale(trace.Id);
                    return;
                }
                
                double scaleValue = this.converter.ScaleDictionary[intVal];

                //OBDELIA requires the 400 scale be replaced by 500.
                if (this.settings.ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_OBDELIA_M2)
                {
                    // On OBDELIA_M2 hardware, a 400 scale is replaced by 500 before the probe's scale
                    // lookup.
                    if (scaleValue == 400)
                    {
                        scaleValue = 500;
                    }
                }


                // Pressure and vacuum probes convert the scale into the user's unit and also set
                // the display unit for that kind of reading. Other probes use the value unchanged.
                switch (trace.Probe.Type)
                {
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                        scaleValue = this.converter.ConvertScaleValueToUserUnits(ProbeType.Pressure_100, intVal, scaleValue, UserPressureVacuumUnit);
                        settingsCommands.SetPressureUnits(ConvertToPressureUnits(UserPressureVacuumUnit));
                        break;
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                        scaleValue = this.converter.ConvertScaleValueToUserUnits(ProbeType.Pressure_500, intVal, scaleValue, UserPressureVacuumUnit);
                        settingsCommands.SetPressureUnits(ConvertToPressureUnits(UserPressureVacuumUnit));
                        break;
                        //This probe used to be 1000.  OBDELIA is now using 5000 PSI much like SCOPE.
                    case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                        scaleValue = this.converter.ConvertScaleValueToUserUnits(ProbeType.Pressure_5000, intVal, scaleValue, UserPressureVacuumUnit);
                        settingsCommands.SetPressureUnits(ConvertToPressureUnits(UserPressureVacuumUnit));
                        break;
                    case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                        scaleValue = this.converter.ConvertScaleValueToUserUnits(ProbeType.Vacuum_100, intVal, scaleValue, UserPressureVacuumUnit);
                        // Vacuum uses its own unit mapping, so with the default psi setting the
                        // vacuum unit becomes mmHg.
                        settingsCommands.SetVacuumUnits(ConvertToVacuumUnits(UserPressureVacuumUnit));
                        break;
                    default:
                        break;
                }

                this.settingsCommands.SetTraceScale(trace.Id, trace.Probe.Scales[scaleValue]);
            }
        }

        /// <summary>
        /// Code 0 means not inverted and any other integer means inverted.
        /// </summary>
        private void SetTraceInverted(int traceId, string settingValue)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                bool isInverted = (int.Parse(settingValue) == 0) ? false : true;
                Trace trace = this.settings.Traces[new TraceId(traceId)];
                this.settingsCommands.SetTraceInverted(trace.Id, new TraceInverted(isInverted));
            }
        }

        /// <summary>
        /// Units without a pressure counterpart, such as inHg or mmHg, fall back to psi.
        /// </summary>
        private PressureUnits ConvertToPressureUnits(TraceScale.Units generic)
        {
            PressureUnits pressureUnits = PressureUnits.psi;

            switch (generic)
            {
                case TraceScale.Units.bar:
                    pressureUnits = PressureUnits.bar;
                    break;
                case TraceScale.Units.kgcm2:
                    pressureUnits = PressureUnits.kgcm2;
                    break;
                case TraceScale.Units.kPa:
                    pressureUnits = PressureUnits.kPa;
                    break;
                case TraceScale.Units.psi:
                default:
                    pressureUnits = PressureUnits.psi;
                    break;
            }

            return pressureUnits;
        }

        /// <summary>
        /// Units without a vacuum counterpart, such as psi or bar, fall back to mmHg.
        /// </summary>
        private VacuumUnits ConvertToVacuumUnits(TraceScale.Units generic)
        {
            VacuumUnits vacuumUnits = VacuumUnits.mmHg;

            switch (generic)
            {
                case TraceScale.Units.inHg:
                    vacuumUnits = VacuumUnits.inHg;
                    break;
                case TraceScale.Units.kPa:
                    vacuumUnits = VacuumUnits.kPa;
                    break;
                case TraceScale.Units.mmHg:
                default:
                    vacuumUnits = VacuumUnits.mmHg;
                    break;
            }

            return vacuumUnits;
        }

        /// <summary>
        /// The position is parsed as a double and divided by 1000 when convertToMilliVolts is set.
        /// "150" becomes 0.15 with a millivolt scale code and stays 150 otherwise.
        /// </summary>
        private void SetTracePosition(int traceId, string value, bool convertToMilliVolts)
        {
            if (traceId > 0 && traceId <= this.settings.Traces.Count)
            {
                double tracePosition = double.Parse(value);
                if (convertToMilliVolts)
                {
                    tracePosition /= 1000;
                }

                Trace trace = this.settings.Traces[new TraceId(traceId)];
                this.settingsCommands.SetTracePosition(trace.Id, new TracePosition(tracePosition));
            }
        }


        /// <summary>
        /// Returns true whenever the trigger list holds any previous trigger source. Apply then
        /// leaves all trigger source, delay, level, slope and mode entries alone.
        /// </summary>
        protected bool HasTriggerSourceBeenChanged(ScopeSettings scopeSettings)
        {
            bool changed = false;



            if(scopeSettings.Triggers.PreviousTriggerSource != null)
            {
                changed = true;
            }

            return changed;

        }
        
    }


}
