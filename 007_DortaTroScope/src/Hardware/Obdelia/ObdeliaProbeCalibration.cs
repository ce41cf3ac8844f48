/*
 * Runs interactive zero calibration for pressure/vacuum probes and ohms/diode probes on the
 * Obdelia hardware. CalibrateAllProbes feeds each trace to CalibrateProbe, which checks whether
 * the trace needs calibrating and saves the hardware's current settings. It then builds
 * calibration settings and hands them to PressureVacuumCalibration or OhmsCalibration. Those
 * methods prompt the user, clear the hardware corrections so raw values come back, and take
 * readings through ReadPressureVacuumVoltage or ReadDigitalReading. They write new corrections
 * onto the hardware and report back through calibrated/cancelled flags. CalibrateProbe then
 * restores the saved settings, stores or reloads the corrections in ScopeConfiguration, and raises
 * the UI callback.
 */
using System.Collections.ObjectModel;
using System.Threading;
using System;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Obdelia.Properties;

namespace Dortatro.Scope.Hardware.Obdelia
{
    /// <summary>
    /// Holds no per-instance state; every method works on the hardware, settings and trace objects
    /// passed in, and the three constants below are the pass/fail thresholds.
    /// </summary>
    internal class ObdeliaProbeCalibration
    {
        /// <summary>
        /// A pressure/vacuum reading counts as zeroed when its magnitude is at or below this, so
        /// -0.03 passes and 0.06 fails.
        /// </summary>
        private const float m_maxPressureVacuumOffset = 0.05f;
        /// <summary>
        /// After the leads are shorted, a reading at or below this value is accepted as lead
        /// resistance; 4.2 passes, 12 fails.
        /// </summary>
        private const float m_maxTestLeadResistance = 10;
        /// <summary>
        /// The lead-shorting wait loop ends only when a reading is strictly below this, so 99.9
        /// ends it while 100 keeps prompting.
        /// </summary>
        private const float m_maxLeadsShortedValue = 100;

        #region Internal Methods

        /// <summary>
        /// Passes forceCalibration false, so traces already calibrated or whose calibration was
        /// cancelled are skipped; the prompts appear one trace at a time in the order of
        /// scopeSettings.Traces. Null settings do nothing.
        /// </summary>
        internal void CalibrateAllProbes(ScopeSettings scopeSettings, ObdeliaHardware hardware, ICallbacks callbacks)
        {
            if (scopeSettings != null)
            {
                foreach (Trace currentTrace in scopeSettings.Traces)
                {
                    CalibrateProbe(currentTrace.Id, false, scopeSettings, hardware, callbacks);
                }
            }
        }

        /// <summary>
        /// Calibrates one trace if it is enabled, supports calibration and either needs it or is
        /// forced; any other probe type falls through without action or callback.
        /// </summary>
        internal void CalibrateProbe(TraceId traceId, bool forceCalibration, ScopeSettings scopeSettings, ObdeliaHardware hardware, ICallbacks callbacks)
        {
            if (scopeSettings != null)
            {
                Trace trace = scopeSettings.Traces[traceId];
                if (trace != null && trace.Enabled.Value && trace.IsSupportedCalibrate)
                {
                    // A cancelled calibration sticks, so only a forced call retries a trace the
                    // user declined.
                    if ((!trace.Calibrated && !trace.CalibrationCancelled ) || forceCalibration)
                    {
                        if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_VACUUM_100 ||
                            trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_100 ||
                            trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_500 ||
                            trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_5000)
                        {
                            // Save the user settings
                            ObdeliaSettings hardwareObdeliaSettings1 = hardware.ObdeliaSettings;

                            // Validate the obdelia settings
                            // Setup the OBDELIA settings to automatically record so we con get a good reading.
                            ValidateSettings validateSettings = new ValidateSettings();
                            // Settings are rebuilt from scopeSettings and then overridden for
                            // calibration: lab scope, DC coupling on this trace's channel, 10 ms
                            // hardware sweep, no trigger source and automatic triggering, so
                            // recording runs without waiting for a trigger event.
                            ObdeliaSettings obdeliaSettingsHardware;
                            validateSettings.Validate(scopeSettings, out obdeliaSettingsHardware);
                            obdeliaSettingsHardware.ScopeType = ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_LabScope;
                            // Any trace id other than 1 is treated as channel 2 here.
                            if (traceId.Value == 1)
                            {
                                obdeliaSettingsHardware.ChannelCoupling1 = ObdeliaSettings.ObdeliaChannelCoupling.ObdeliaChannelCoupling_DC;

                            }
                            else
                            {
                                obdeliaSettingsHardware.ChannelCoupling2 = ObdeliaSettings.ObdeliaChannelCoupling.ObdeliaChannelCoupling_DC;

                            }
                            obdeliaSettingsHardware.SweepHardware = ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_10ms;
                            obdeliaSettingsHardware.TriggerSource = ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_None;
                            obdeliaSettingsHardware.TriggerMode = ObdeliaSettings.ObdeliaTriggerMode.ObdeliaTriggerMode_Automatic;

                            bool calibrated = false;
                            bool cancelled = false;
                            // Zero-based channel index used by the helpers, e.g. trace id 2 gives
                            // index 1, which selects PressureVacuumOffsets2 and the second digital
                            // value.
                            int channelIndex = trace.Id.Value - 1;
                            // Dialog title built from the trace id text and probe name.
                            string title = trace.Id.ToString() + " " + trace.Probe.Name;

                            // Update the hardware
                            PressureVacuumCalibration(channelIndex, title, obdeliaSettingsHardware, hardware, out calibrated, out cancelled);
                            // These flags decide whether CalibrateAllProbes revisits this trace
                            // later.
                            trace.Calibrated = calibrated;
                            trace.CalibrationCancelled = cancelled;

                            // Restore the user settings
                            hardware.ObdeliaSettings = hardwareObdeliaSettings1;

                            // A cancel reloads the offsets stored for this trace and probe type,
                            // overwriting whatever the calibration routine left in the hardware.
                            // If neither flag is set, as after an exception, the configuration is
                            // left unchanged.
                            if (cancelled)
                            {
                                // Restore the stored offsets
                                float[] storedOffsets = ScopeConfiguration.Instance.GetDAQM2ProbeOffsets(trace.Id.Value, trace.Probe.Type);
                                // Only trace ids 1 and 2 have offset slots; any other id leaves
                                // the hardware as is.
                                switch (trace.Id.Value)
                                {
                                    case 1:
                                        hardware.PressureVacuumOffsets1 = storedOffsets;
                                        break;
                                    case 2:
                                        hardware.PressureVacuumOffsets2 = storedOffsets;
                                        break;
                                }
                            }
                            else if (calibrated)
                            {
                                // Store the new offsets
                                switch (trace.Id.Value)
                                {
                                    // The hardware offsets just written by
                                    // PressureVacuumCalibration are persisted per trace id and
                                    // probe type.
                                    case 1:
                                        ScopeConfiguration.Instance.SetDAQM2ProbeOffsets(trace.Id.Value, trace.Probe.Type, hardware.PressureVacuumOffsets1);
                                        break;
                                    case 2:
                                        ScopeConfiguration.Instance.SetDAQM2ProbeOffsets(trace.Id.Value, trace.Probe.Type, hardware.PressureVacuumOffsets2);
                                        break;
                                }
                            }

                            // The UI update is raised whether calibration succeeded, failed or was
                            // cancelled, with the calibrated flag telling which.
                            if (callbacks != null)
                            {
                                // Send event back into ActiveScope to update UI
                                callbacks.CallbackProbeCalibrationUpdate(new ProbeCalibrationUpdateEventArgs(trace.Id, calibrated, scopeSettings));
                            }

                        }
                        else if (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS || trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)
                        {
                            // Save the user settings
                            ObdeliaSettings hardwareObdeliaSettings1 = hardware.ObdeliaSettings;
                            
                            // Validate the obdelia settings
                            ValidateSettings validateSettings = new ValidateSettings();
                            // Unlike the pressure branch, the validated settings are used
                            // unchanged for ohms/diode calibration.
                            ObdeliaSettings obdeliaSettingsHardware;
                            validateSettings.Validate(scopeSettings, out obdeliaSettingsHardware);

                            bool calibrated = false;
                            bool cancelled = false;
                            string title = trace.Id.ToString() + " " + trace.Probe.Name;

                            // Update the hardware
                            OhmsCalibration(title, obdeliaSettingsHardware, hardware, out calibrated, out cancelled);
                            trace.Calibrated = calibrated;
                            trace.CalibrationCancelled = cancelled;

                            // Restore the user settings
                            hardware.ObdeliaSettings = hardwareObdeliaSettings1;

                            // One lead-resistance set is loaded and saved for all ohms/diode
                            // traces, with no trace id or probe type key.
                            if (cancelled)
                            {
                                // Restore the stored lead resistances
                                float[] storedResistances = ScopeConfiguration.Instance.GetDAQM2OhmsResistance();
                                hardware.OhmsLeadResistances = storedResistances;
                            }
                            else if (calibrated)
                            {
                                // Store the new lead resistances
                                ScopeConfiguration.Instance.SetDAQM2OhmsResistance(hardware.OhmsLeadResistances);
                            }

                            if (callbacks != null)
                            {
                                // Send event back into ActiveScope to update UI
                                callbacks.CallbackProbeCalibrationUpdate(new ProbeCalibrationUpdateEventArgs(trace.Id, calibrated, scopeSettings));
                            }
                        }
                    }
                }

              
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Asks the user to confirm and then repeatedly reads the channel at scale index 3 until it
        /// is near zero. It then records a zero offset for each scale whose Scale value is 3 to 5
        /// and installs the offsets array on the hardware. Null hardware returns with both flags
        /// false.
        /// </summary>
        protected void PressureVacuumCalibration(int channelIndex, string title, ObdeliaSettings obdeliaSettings, ObdeliaHardware hardware, out bool calibrated, out bool cancelled)
        {
            calibrated = false;
            cancelled = false;
            if (hardware == null)
            {
                calibrated = false;
                cancelled = false;
                return;
            }

            // The active form is captured before the dialog so it can own the prompt and be
            // repainted once the dialog closes.
            Form activeForm = Form.ActiveForm;
            DialogResult result = DialogResult.No;
            using (ScopeMessageBox messageBox = new ScopeMessageBox())
            {
                result = messageBox.Show(activeForm, Resources.VacuumProbeCalibrationMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            }
            if (activeForm != null)
            {
                activeForm.Refresh();
            }

            // Any answer other than Yes is treated as a cancel in the else branch below.
            if (result == DialogResult.Yes)
            {
                // Save the current offsets and clear them so raw values are read
                float[] previousOffsets;
                // The previous offsets are kept so a decline or exception can put them back.
                if (channelIndex == 0)
                {
                    previousOffsets = hardware.PressureVacuumOffsets1;
                    hardware.PressureVacuumOffsets1 = null;
                }
                else
                {
                    previousOffsets = hardware.PressureVacuumOffsets2;
                    hardware.PressureVacuumOffsets2 = null;
                }

                float reading = 0;
                try
                {
                    // The entry at index 3 is used for the first zero check. A list with fewer
                    // than four entries throws here, and the catch restores the previous offsets.
                    ReadOnlyCollection<ObdeliaScale> scaleList = obdeliaSettings.GetScaleList(channelIndex == 0 ? ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1 : ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2);
                    if (channelIndex == 0)
                    {
                        obdeliaSettings.ChannelSoftwareScale1 = scaleList[3].Value;
                    }
                    else
                    {
                        obdeliaSettings.ChannelSoftwareScale2 = scaleList[3].Value;
                    }
                    // Each pass takes a fresh reading; it ends on success or when the user answers
                    // No to the retry prompt.
                    while (!calibrated && !cancelled)
                    {
                        // Read value
                        reading = ReadPressureVacuumVoltage(hardware, obdeliaSettings, channelIndex);
                        // The near-zero test at the starting scale gates the per-scale pass; a
                        // later scale failing clears calibrated again.
                        if (Math.Abs(reading) <= m_maxPressureVacuumOffset)
                        {
                            calibrated = true;
                            // The active form is looked up again because focus may have moved
                            // while the earlier dialogs were shown.
                            activeForm = Form.ActiveForm;
                            using (ScopeMessageBox progressBox = new ScopeMessageBox())
                            {
                                progressBox.StartPosition = FormStartPosition.CenterScreen;
                                // The modeless progress box stays up while every scale is read and
                                // goes away when the using block disposes it.
                                progressBox.ShowModeless(activeForm, Resources.CalibratingAllScales, title, MessageBoxIcon.Asterisk);
                                progressBox.Refresh();

                                // Sized by list count and indexed by each scale's Code, so slots
                                // for scales that are not measured stay 0.
                                float[] offsets = new float[scaleList.Count];
                                for (int scaleIndex = 0; scaleIndex < scaleList.Count; scaleIndex++)
                                {
                                    // Only scales whose Scale value casts to 3, 4 or 5 are
                                    // measured. For example, a list with Scale values 0 to 6 fills
                                    // only the three entries for 3, 4 and 5.
                                    if ((int)scaleList[scaleIndex].Scale >= 3 && (int)scaleList[scaleIndex].Scale <= 5)
                                    {
                                        if (channelIndex == 0)
                                        {
                                            obdeliaSettings.ChannelSoftwareScale1 = scaleList[scaleIndex].Value;
                                        }
                                        else
                                        {
                                            obdeliaSettings.ChannelSoftwareScale2 = scaleList[scaleIndex].Value;
                                        }
                                        reading = ReadPressureVacuumVoltage(hardware, obdeliaSettings, channelIndex);
                                        if (Math.Abs(reading) <= m_maxPressureVacuumOffset)
                                        {
                                            // Codes outside 0..Count-1 are skipped rather than
                                            // indexing past the array.
                                            if (scaleList[scaleIndex].Code >= 0 && scaleList[scaleIndex].Code < scaleList.Count)
                                            {
                                                offsets[scaleList[scaleIndex].Code] = reading;
                                            }
                                        }
                                        else
                                        {
                                            // One out-of-range scale fails the whole pass, but the
                                            // loop still reads the remaining scales.
                                            calibrated = false;
                                        }
                                    }
                                }

                                // Offsets are installed only if every measured scale passed;
                                // otherwise the hardware offsets stay null and the retry reads raw
                                // values again.
                                if (calibrated)
                                {
                                    if (channelIndex == 0)
                                    {
                                        hardware.PressureVacuumOffsets1 = offsets;
                                    }
                                    else
                                    {
                                        hardware.PressureVacuumOffsets2 = offsets;
                                    }
                                }
                            }
                        }

                        // On failure, Yes repeats the while loop with a new reading and No
                        // restores the old offsets and cancels.
                        if (!calibrated)
                        {
                            using (ScopeMessageBox failedBox = new ScopeMessageBox())
                            {
                                result = failedBox.Show(activeForm, Resources.ProbeCalibrationFailedMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            }
                            if (activeForm != null)
                            {
                                activeForm.Refresh();
                            }
                            if (result == DialogResult.No)
                            {
                                // Restore the previous offsets
                                if (channelIndex == 0)
                                {
                                    hardware.PressureVacuumOffsets1 = previousOffsets;
                                }
                                else
                                {
                                    hardware.PressureVacuumOffsets2 = previousOffsets;
                                }
                                calibrated = false;
                                cancelled = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception restores the old offsets and clears calibrated but leaves
                    // cancelled false, so CalibrateProbe neither reloads nor stores offsets
                    // afterwards.
                    if (channelIndex == 0)
                    {
                        hardware.PressureVacuumOffsets1 = previousOffsets;
                    }
                    else
                    {
                        hardware.PressureVacuumOffsets2 = previousOffsets;
                    }
                    calibrated = false;
                    Logging.Error("Error Message: ", ex);
                }
            }
            else
            {
                // Declining the first prompt counts as a cancel, which makes CalibrateProbe reload
                // the stored offsets.
                calibrated = false;
                cancelled = true;
            }
        }

        /// <summary>
        /// Shared by ohms and diode probes on channel 1. It waits for the user to short the leads,
        /// then either measures lead resistance on every scale (DMM ohms probe) or takes the final
        /// reading as the diode voltage offset (any other probe). Null hardware returns with both
        /// flags false.
        /// </summary>
        protected void OhmsCalibration(string title, ObdeliaSettings obdeliaSettings, ObdeliaHardware hardware, out bool calibrated, out bool cancelled)
        {
            calibrated = false;
            cancelled = false;
            if (hardware == null)
            {
                calibrated = false;
                return;
            }

            // Cleared only when the user cancels the lead-shorting prompt, which skips the
            // measuring phase.
            bool continueCalibration = true;
            DialogResult result = DialogResult.No;
            Form activeForm = Form.ActiveForm;
            using (ScopeMessageBox messageBox = new ScopeMessageBox())
            {
                result = messageBox.Show(activeForm, Resources.OhmsProbeCalibrationMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            }
            if (activeForm != null)
            {
                activeForm.Refresh();
            }

            if (result == DialogResult.Yes)
            {
                // Save the current values and clear them so raw values are read
                float[] previousResistances = hardware.OhmsLeadResistances;
                // Both the lead resistances and the diode offset are cleared. Both are restored on
                // cancel, decline or exception, and the one not being calibrated is put back on
                // success.
                hardware.OhmsLeadResistances = null;
                float previousDiodeOffset = hardware.DiodeVoltageOffset;
                hardware.DiodeVoltageOffset = 0;

                float reading = 0;
                try
                {
                    ReadOnlyCollection<ObdeliaScale> scaleList = obdeliaSettings.GetScaleList(ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1);
                    // A DMM ohms probe starts at the first scale in the list; any other channel
                    // probe gets the fixed software scale value 2.
                    if (obdeliaSettings.ChannelProbe1 == ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Ohms)
                    {
                        obdeliaSettings.ChannelSoftwareScale1 = scaleList[0].Value;
                    }
                    else
                    {
                        obdeliaSettings.ChannelSoftwareScale1 = 2;
                    }

                    // Wait until the test leads are shorted
                    do
                    {
                        // The connect prompt is shown on every pass. OK takes a reading, and the
                        // loop repeats until that reading drops below m_maxLeadsShortedValue.
                        using (ScopeMessageBox connectBox = new ScopeMessageBox())
                        {
                            result = connectBox.Show(activeForm, Resources.OhmsProbeCalibrationConnectMessage, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        }
                        if (activeForm != null)
                        {
                            activeForm.Refresh();
                        }
                        if (result == DialogResult.Cancel)
                        {
                            continueCalibration = false;
                            hardware.OhmsLeadResistances = previousResistances;
                            hardware.DiodeVoltageOffset = previousDiodeOffset;
                            calibrated = false;
                            cancelled = true;
                            break;
                        }
                        // A missing digital value list comes back as float.MaxValue, so the wait
                        // loop keeps prompting.
                        reading = ReadDigitalReading(hardware, obdeliaSettings);
                    } while (!(reading < m_maxLeadsShortedValue));

                    if (continueCalibration)
                    {
                        // A second reading must now be at or below m_maxTestLeadResistance. If it
                        // is not, Yes retries this loop and No cancels.
                        do
                        {
                            // Read value
                            reading = ReadDigitalReading(hardware, obdeliaSettings);
                            if (reading <= m_maxTestLeadResistance)
                            {
                                calibrated = true;
                                using (ScopeMessageBox progressBox = new ScopeMessageBox())
                                {
                                    progressBox.StartPosition = FormStartPosition.CenterScreen;
                                    progressBox.ShowModeless(null, Resources.CalibratingAllScales, title, MessageBoxIcon.Asterisk);
                                    progressBox.Refresh();

                                    if (obdeliaSettings.ChannelProbe1 == ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_DMM_Ohms)
                                    {
                                        // Every scale in the list is read, with no threshold check
                                        // per scale, and each reading is stored at its Code index;
                                        // out-of-range codes are skipped.
                                        float[] resistances = new float[scaleList.Count];
                                        foreach (ObdeliaScale scale in scaleList)
                                        {
                                            obdeliaSettings.ChannelSoftwareScale1 = scale.Value;
                                            reading = ReadDigitalReading(hardware, obdeliaSettings);
                                            if (scale.Code >= 0 && scale.Code < scaleList.Count)
                                            {
                                                resistances[scale.Code] = reading;
                                            }
                                        }
                                        hardware.OhmsLeadResistances = resistances;
                                        // Only resistances were recalibrated, so the saved diode
                                        // offset is put back.
                                        hardware.DiodeVoltageOffset = previousDiodeOffset;
                                    }
                                    else
                                    {
                                        // The reading that just passed the threshold becomes the
                                        // diode offset, and the lead resistances return to their
                                        // saved values.
                                        hardware.DiodeVoltageOffset = reading;
                                        hardware.OhmsLeadResistances = previousResistances;
                                    }
                                }
                                // Success leaves the loop here, before the failure prompt is
                                // shown.
                                break;
                            }

                            using (ScopeMessageBox failedBox = new ScopeMessageBox())
                            {
                                result = failedBox.Show(activeForm, Resources.ProbeCalibrationFailedMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            }
                            if (activeForm != null)
                            {
                                activeForm.Refresh();
                            }
                            if (result == DialogResult.No)
                            {
                                // Restore the previous values
                                hardware.OhmsLeadResistances = previousResistances;
                                hardware.DiodeVoltageOffset = previousDiodeOffset;
                                calibrated = false;
                                cancelled = true;
                            }
                        } while (result != DialogResult.No);
                    }
                }
                catch (Exception ex)
                {
                    // On an exception both saved values go back and calibrated is cleared.
                    // Cancelled is not set, so CalibrateProbe does not touch the stored
                    // resistances.
                    hardware.OhmsLeadResistances = previousResistances;
                    hardware.DiodeVoltageOffset = previousDiodeOffset;
                    calibrated = false;
                    Logging.Error("Error Message: ", ex);
                }
            }
            else
            {
                // Declining the first prompt is a cancel, so CalibrateProbe reloads the stored
                // lead resistances.
                calibrated = false;
                cancelled = true;
            }
        }

        /// <summary>
        /// Applies the settings, records for a fixed 400 ms, and returns the first digital value.
        /// It returns float.MaxValue when no list is returned and 0 when hardware is null.
        /// </summary>
        protected float ReadDigitalReading(ObdeliaHardware hardware, ObdeliaSettings obdeliaSettings)
        {
            float reading = 0;
            if (hardware != null)
            {
                // The current beeper setting is saved so it can be restored after the read; the
                // beeper is kept off while recording.
                bool blockBeeper = hardware.EnableBeeper;
                
                // Temporarily turn off the beeper and configure the hardare
                hardware.EnableBeeper = false;
                // The settings must be applied before recording starts so the measurement uses the
                // chosen scale.
                hardware.ObdeliaSettings = obdeliaSettings;
                hardware.StartRecording();

                // Wait for for ADC to accumulate values for default out settings 3ms *100 = 300 milliseconds
                Thread.Sleep(400);
            
                // Read value
                DigitalValueList digitalValueList;
                // Index 0 is read whatever channel is configured, since ohms/diode calibration
                // only uses channel 1.
                hardware.GetDigitalValues(out digitalValueList);
                if (digitalValueList != null)
                    reading = digitalValueList[0].Value;
                else
                    reading = float.MaxValue;
            
                // Stop recording
                hardware.StopRecording();
            
                // Turn back on the beeper
                hardware.EnableBeeper = blockBeeper;
            }
            return reading;
        }

        /// <summary>
        /// Records for one sweep, captures the waveforms, resets the digital min/max, records
        /// another sweep and captures again. It then returns the digital value at channelIndex,
        /// float.MaxValue when no list is returned, or 0 when hardware is null.
        /// </summary>
        protected float ReadPressureVacuumVoltage(ObdeliaHardware hardware, ObdeliaSettings obdeliaSettings, int channelIndex)
        {
            float reading = 0;
            if (hardware != null)
            {
                // Each call reapplies the settings, so a software scale changed by the caller
                // between reads takes effect here.
                hardware.ObdeliaSettings = obdeliaSettings;
                hardware.StartRecording();

                // Wait for for ADC to accumulate values for 10ms *100 = 1000 milliseconds
                Thread.Sleep((int)(obdeliaSettings.GetSweep().Value * 1000));
             
                // Get the waveforms
                WaveformList waveformList;
                // The wait before this capture is the sweep value times 1000 truncated to an int,
                // e.g. 0.5 gives 500 ms.
                hardware.GetWaveforms(true, false, out waveformList);
                // The reset sits between the two captures, so the digital values read at the end
                // follow a reset rather than the start of recording.
                hardware.ResetDigitalMinMax();
            
                // Wait for for ADC to accumulate values for 10ms *100 = 1000 milliseconds
                Thread.Sleep((int)(obdeliaSettings.GetSweep().Value * 1000));

                // Get the waveforms
                hardware.GetWaveforms(true, false, out waveformList);
                
                // Read value
                DigitalValueList digitalValueList;
                // The channel index selects the entry, so index 1 reads the second channel's
                // value.
                hardware.GetDigitalValues(out digitalValueList);
                if (digitalValueList != null)
                    reading = digitalValueList[channelIndex].Value;
                else
                    reading = float.MaxValue;

                // Stop recording
                hardware.StopRecording();
            }
            return reading;
        }
        #endregion
    }
}
