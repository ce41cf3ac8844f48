/*
 * Drives a four-channel USB scope module: it powers the device on and off, turns a ScopeSettings
 * snapshot, through ScopeSettingsValidation, into acquisition arguments, and converts raw ADC
 * counts into volts, ohms, periods, duty values or kV. While recording, a waveform thread and a
 * digital thread block on ManualResetEvents that callers set through the RequestUpdate methods,
 * and results leave through events. The per-channel gains and offsets computed in SignalSweepStart
 * are shared state read by every conversion, so a sweep must start before data is converted.
 * Calibration and threshold routines stop recording, sweep with temporary settings, then restore
 * state and resume.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Trace = Dortatro.Scope.Common.Library.Trace;
using TraceFilter = Dortatro.Scope.Common.Library.TraceFilter;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Interfaces;
using Dortatro.Scope.Data.Interfaces;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Hardware.Dortatro.Properties;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Hardware.Dortatro
{
    /// <summary>
    /// One object serves the scope, playback, reprogramming and communication interfaces. The lab
    /// scope instance and the component test instance share one powered device: Open powers it only
    /// when neither is open, and Close powers it off only once both are closed.
    /// </summary>
    public class ScopeHardwareDortatro : IScopeHardware, IScopeDataPlayback, IPeripheralReprogramming, IPeripheralCommunication
    {
        #region Member data

        /// <summary>
        /// The hardware type
        /// </summary>
        private ScopeHardwareType m_scopeHardwareType;

        /// <summary>
        /// The name attach to the device (comes from the device manager)
        /// </summary>
        private string m_scopeDeviceName;

        /// <summary>
        /// The M4P FPGA firmware version
        /// </summary>
        private string m_m4pFPGAFirmwareVersion;

        /// <summary>
        /// LabScope abort waveform event
        /// </summary>
        private ManualResetEvent m_eventAbortWaveform;

        /// <summary>
        /// LabScope abort digital event
        /// </summary>
        private ManualResetEvent m_eventAbortDigital;

        /// <summary>
        /// LabScope abort manual snap shot event
        /// </summary>
        private ManualResetEvent m_eventAbortManualSnapshot;

        /// <summary>
        /// LabScope end manual snap shot event
        /// </summary>
        private ManualResetEvent m_eventEndManualSnapshot;

        /// <summary>
        /// LabScope update waveform values event
        /// </summary>
        private ManualResetEvent m_eventUpdateWaveformValues;

        /// <summary>
        /// LabScope update digital values event
        /// </summary>
        private ManualResetEvent m_eventUpdateDigitalValues;

        /// <summary>
        /// LabScope update RPM values event
        /// </summary>
        private ManualResetEvent m_eventUpdateRpmValues;

        /// <summary>
        /// LabScope update buffer values event
        /// </summary>
        private ManualResetEvent m_eventUpdateBufferValues;

        /// <summary>
        /// Waveform thread
        /// </summary>
        private Thread m_waveformThread;

        /// <summary>
        /// Digital thread
        /// </summary>
        private Thread m_digitalThread;

        /// <summary>
        /// Manual threshold thread
        /// </summary>
        private ManualThresholdThread m_manualThresholdThread;

        /// <summary>
        /// Runs SnapshotThread and is started by StartManualShapshot. EndManualShapshot joins it
        /// without a null check, so an end or abort request must come after a snapshot has been
        /// started.
        /// </summary>
        private Thread m_snapshotThread;

        /// <summary>
        /// Current settings used to record/play data
        /// </summary>
        private ScopeSettings m_scopeSettings;

        /// <summary>
        /// True if open for scope operations
        /// </summary>
        private bool m_isScopeOpen;

        /// <summary>
        /// True is open for Component Test
        /// </summary>
        private bool m_isComponentTestOpen;

        /// <summary>
        /// Size of the buffer currently recorded
        /// </summary>
        private uint m_bufferSize;

        /// <summary>
        /// Current buffer position when recording and buffered data available.
        /// </summary>
        private uint m_bufferPosition;

        /// <summary>
        /// True if currently playing back data
        /// </summary>
        private bool m_playing;

        /// <summary>
        /// True if currently recording data
        /// </summary>
        private bool m_recording;

        /// <summary>
        /// Scope module was recording
        /// </summary>
        private bool m_wasScopeRecording;

        /// <summary>
        /// Scope module was playing
        /// </summary>
        private bool m_wasScopePlaying;

        /// <summary>
        /// Used internally to convert generic scope setting to channel specific settings
        /// </summary>
        private ScopeSettingsValidation m_scopeSettingsValidation;

        /// <summary>
        /// Access to the lab scope device driver
        /// </summary>
        private LabScopeApi m_labScopeApi;

        /// <summary>
        ///  The max buffer size is 131072 data points
        /// </summary>
        private const uint DefaultMaxBufferSize = 131072;

        private StackFrame m_stackFrame;

        /// <summary>
        /// Window length for AverageOhmsReading. The queue never holds more than this many
        /// readings, because the oldest one is dropped before each new one is added.
        /// </summary>
        private const int NUM_READINGS_TO_AVERAGE = 4;
        /// <summary>
        /// AverageReadings leaves a raw multimeter reading equal to this value out of its sum, its
        /// reading count and the min/max tracking.
        /// </summary>
        private const long DO_NOT_DISPLAY_DATAPOINT = 90001;
        private const float OVER_UNDER_PERCENT_ALLOWED = 1.25f;
        private const long OHMS_AVERAGING_QUEUE_SIZE = 4;

        /// <summary>
        /// The pre-trigger offset.
        /// </summary>
        private int m_Aux_Offset = 1;

        /// <summary>
        /// The pre-trigger multiplier.
        /// </summary>
        private int m_Aux_Multiplier = 1;

        /// <summary>
        /// The pre-trigger divisor.
        /// </summary>
        private int m_Aux_Divisor = 1;

        /// <summary>
        /// Sample Size.
        /// </summary>
        private uint m_frameSize = 500;

        /// <summary>
        /// The maximum buffer size.
        /// </summary>
        protected uint m_maxBufferSize = DefaultMaxBufferSize;

        /// <summary>
        /// Contains the Lab Scope Api channels.
        /// </summary>
        private LabScopeApi.Channel[] m_lsaChannels = new LabScopeApi.Channel[]
        {
            LabScopeApi.Channel.C1,
            LabScopeApi.Channel.C2,
            LabScopeApi.Channel.C3,
            LabScopeApi.Channel.C4
        };

        /// <summary>
        /// Contains the Ignition Maximum Silo Denominators.
        /// </summary>
        private uint[] IgnitionMaxSiloDen =
        {
            0, 1024, 512, 341, 256, 204, 170, 0, 128, 0, 102, 0, 85
        };

        /// <summary>
        /// Contains the Ignition Waste Spark Maximum Silo Denominators.
        /// </summary>
        private uint[] IgnitionWasteSparkMaxSiloDen =
        {
            0, 0, 259, 0, 129, 0, 86, 0, 64, 0, 51, 0, 43
        };

        /// <summary>
        /// The minimum multimeter value.
        /// </summary>
        private long m_minDmmValue = long.MaxValue;

        /// <summary>
        /// The maximum multimeter value.
        /// </summary>
        private long m_maxDmmValue = long.MinValue;

        /// <summary>
        /// The calibration multiplier.
        /// </summary>
        private long m_calibrationMultiplier = 1;

        /// <summary>
        /// The calibration divisor to be used.
        /// </summary>
        private long m_calibrationDivsor = 1;

        /// <summary>
        /// The max scale range to be used.
        /// </summary>
        private long m_maxScaleRange = 400;

        /// <summary>
        /// The full scale volts to be used.
        /// </summary>
        private double m_fullScaleVolts;

        /// <summary>
        /// The calibration offset.
        /// </summary>
        private long m_calibrationOffset;

        /// <summary>
        /// A value that is set to true when an analog multimeter value is high-railed.
        /// </summary>
        private bool m_highRailed;

        /// <summary>
        /// A value that is set to true when an analog multimeter value is low-railed.
        /// </summary>
        private bool m_lowRailed;

        /// <summary>
        /// Contains the ohms averaging queue.
        /// </summary>
        private Queue<float> m_ohmsAveragingQueue;

        /// <summary>
        /// Contains the eprom calibration list.
        /// </summary>
        private OhmsCalibrationList m_eepromCalibrationList = new OhmsCalibrationList();

        /// <summary>
        /// The ohms lead resistances
        /// </summary>
        private float[] m_ohmsLeadResistances = new float[6];
        private float m_diodeVoltageOffset = 0;

        private LabScopeApi.Get_Kv_MinMaxAveReturns m_getMinMaxAveReturns;

        /// <summary>
        /// Caps for the displayed upper limit in DigtalValuesRun. The AC value applies to
        /// PROBE_TEST_LEAD_VOLTS_AC_RMS and the DC value to every other non-ohms probe, but only
        /// when that channel's full-scale volts exceed the cap.
        /// </summary>
        public const float MAX_VOLTAGE_RATING_AC = 50.0F;
        public const float MAX_VOLTAGE_RATING_DC = 75.0F;

        /// <summary>
        /// Scratch probe description that every ScopeChannelData call overwrites, whether it comes
        /// from AuxPowerSupplyNeeded or from ConvertLabScopeChannelData. Convert_CountsToDuty reads
        /// its replace fields, so it relies on ConvertLabScopeChannelData having just filled this
        /// struct for the same channel.
        /// </summary>
        private ProbeInfo m_probeInfo;

        /// <summary>
        /// Results of the last Adc_Start in SignalSweepStart. Its sweep_res, max_buffer and period
        /// multipliers and divisors feed frame sizing, buffer wrapping, capture requests and the
        /// period and frequency conversions.
        /// </summary>
        private LabScopeApi.AdcStartReturns m_adcStartReturns;
        /// <summary>
        /// Results of the last Adc_Stop. Its oldest_wid is the base id to which GetPoints and
        /// GetPointsIgnition add a buffer position, so buffered reads need SignalSweepStop to have
        /// run after recording.
        /// </summary>
        private LabScopeApi.AdcStopReturns m_adcStopReturns;

        /// <summary>
        /// Overwritten by every Get_Averages call, from both GetThresholdValues and
        /// DigtalValuesRun. The value is only meaningful right after one of those calls returns
        /// Success.
        /// </summary>
        private LabScopeApi.GetAveragesReturns m_getAveragesReturns;

        /// <summary>
        /// Scales raw RPM readings in DigitalThread. It is recomputed by CalculateRpmMultiplier on
        /// every settings change, so the ignition type, factor, trigger and cylinder count take
        /// effect with the next RPM request.
        /// </summary>
        double m_rpmMultiplier = 1.0;

        /// <summary>
        /// Per-channel gains and zero offsets for channels 1 to 4, set in SignalSweepStart. A count
        /// converts to a value as (count - offset) * gain, and a value converts back to counts as
        /// value / gain + offset when thresholds and the trigger level are sent to the device.
        /// </summary>
        private float m_gain1;
        private float m_offset1;
        private float m_gain2;
        private float m_offset2;
        private float m_gain3;
        private float m_offset3;
        private float m_gain4;
        private float m_offset4;

        /// <summary>
        /// Pre-trigger sample count for captures. SignalSweepStart derives it from the trigger
        /// delay's share of the sweep, and SignalSweepRun sets it to 0 for Trg_Auto mode on a fresh
        /// capture.
        /// </summary>
        private ushort m_preTriggerDataCount;
        /// <summary>
        /// Number of points captured so far in the current sweep. It is stamped on each waveform as
        /// IndexOfPartialWaveform and wraps to 0 once it reaches sweep_res.
        /// </summary>
        private ushort m_adcNumberSamplesReturned;
        /// <summary>
        /// Minimum number of points each capture asks for. The value 0 is a marker set by
        /// WaveformThread that tells SignalSweepRun to restore m_previousAdcNumberSampelsRequested.
        /// </summary>
        private ushort m_adcNumberSamplesRequested;
        /// <summary>
        /// Holds the request count while WaveformThread has zeroed m_adcNumberSamplesRequested, so
        /// the next capture can put it back.
        /// </summary>
        private ushort m_previousAdcNumberSampelsRequested;

        /// <summary>
        /// Timeout in milliseconds passed to Waveform_Captured, computed in SignalSweepStart. The
        /// value 0xFFFFFFFF marks a wait with no limit.
        /// </summary>
        private uint m_waveformCaptureTimeout;

        /// <summary>
        /// ValidateAdcCounts maps this ADC count to NaN, so that point is not plotted.
        /// </summary>
        private const ushort m_nonPlot = 0xFFFF;

        /// <summary>
        /// Valid count range for the ADC conversions. A count at or below the minimum converts to
        /// negative infinity and one at or above the maximum to positive infinity; DigtalValuesRun
        /// rejects raw values above the maximum for non-calculated probes.
        /// </summary>
        private const ushort m_adcMinCount = 0;
        private const ushort m_adcMaxCount = 4095;

        /// <summary>
        /// Set by SignalSweepStart and cleared by the first SignalSweepRun after it. That first
        /// capture asks for pre-trigger data as on a fresh start.
        /// </summary>
        private bool m_firstSignalSweepRun;

        /// <summary>
        /// Named values for the ProbeInfo.requiresPower and usesPulseScale flags, which
        /// ScopeChannelData sets.
        /// </summary>
        private const bool NOT_POWERED = false;
        private const bool NEEDS_POWER = true;

        private const bool NO_PULSE_SCALE = false;
        private const bool USES_PULSE_SCALE = true;

        /// <summary>
        /// Selects how ConvertLabScopeChannelData turns counts into values. CORRECTION_EEPROM_DIODE
        /// has no case of its own there, so it takes the EEPROM branch.
        /// </summary>
        public enum CorrectionSource : ushort
        {
            CORRECTION_EEPROM = 0,
            CORRECTION_PERIOD,
            CORRECTION_FREQUENCY,
            CORRECTION_REPLACE,
            CORRECTION_EEPROM_DIODE,
        }
        /// <summary>
        /// Measurement codes stored in ProbeInfo.dspChanFlags. The values run in sequence rather
        /// than as single bits, and all of them fit within MSR_MASK.
        /// </summary>
        public enum DspChanFlags : ushort
        {
            MSR_AMPLITUDE = 0x0001,
            MSR_PERIOD = 0x0002,
            MSR_PW = 0x0003,
            MSR_DUTY = 0x0004,
            MSR_INJ_PW = 0x0005,
            MSR_RMS = 0x0006,
            MSR_AVG = 0x0007,
            MSR_TRIG_RPM = 0x0008,
            MSR_MASK = 0x001f,
        }
        /// <summary>
        /// Calibration approach that ScopeChannelData records for each probe in ProbeInfo.
        /// </summary>
        public enum ProbeCalibrationType : ushort
        {
            PROBE_CALIBRATION_NONE = 0,
            PROBE_CALIBRATION_5V = 1,
            PROBE_CALIBRATION_ZERO = 2,
            PROBE_CALIBRATION_ATS = 3,
        }
        public enum DriverChannel : int
        {
            DRIVER_CHANNEL_1 = 0,
            DRIVER_CHANNEL_2 = 1,
            DRIVER_CHANNEL_3 = 2,
            DRIVER_CHANNEL_4 = 3,
        }
        /// <summary>
        /// Per-channel description that ScopeChannelData builds from the probe type. Its replace
        /// fields feed Convert_CountsToDuty as (count + replaceOffset) * replaceMult / replaceDiv,
        /// and requiresPower decides AuxPowerSupplyNeeded.
        /// </summary>
        public struct ProbeInfo
        {
            public bool requiresPower;
            public ProbeCalibrationType calibrationMethod;
            public float optimalADCVoltage;
            public bool usesPulseScale;
            public CorrectionSource correctionSource;
            public DspChanFlags dspChanFlags;
            public ushort replaceMult;
            public ushort replaceDiv;
            public ushort replaceOffset;
            public ushort railLow;
            public ushort railHigh;
        }

        /// <summary>
        /// Rail pairs copied into ProbeInfo. Plain ADC probes use 0 to 4095, the calculated probes
        /// get a low value of 65535 above a high value of 0, and the ohms and diode probes use 0 to
        /// 65535.
        /// </summary>
        private const ushort RAIL_ADC_HIGH = 4095;
        private const ushort RAIL_ADC_LOW = 0;

        private const ushort RAIL_CALC_HIGH = 0;
        private const ushort RAIL_CALC_LOW = 65535;

        private const ushort RAIL_DVOM_HIGH = 65535;
        private const ushort RAIL_DVOM_LOW = 0;

        #endregion

        /// <summary>
        /// Data to be bufferered for ZoomOut and ZoomIn
        /// </summary>
        LSPIWaveformBufferList m_bufferedDataList;
        /// <summary>
        /// Last communication state reported through PeripheralCommState. It starts false, so the
        /// first successful report raises the event once a listener exists.
        /// </summary>
        private bool m_communicationStatusOK;
        /// <summary>
        /// Holds the FPGA file and running versions from M6GetFPGAVersions. GetFilesToReprogram
        /// returns it, and the download progress events carry it.
        /// </summary>
        PeripheralReprogrammingFile peripheralReprogrammingFile;

        /// <summary>
        /// Tracks the M6 FPGA version check. Only NoDownloadNeeded stops Open from running the
        /// check again, so a pending download makes every Open check again.
        /// </summary>
        private enum M6FPGADownloadState
        {
            NotChecked = 0,
            DownloadNeeded = 1,
            NoDownloadNeeded = 2
        }
        M6FPGADownloadState m6FpgaDownloadState;

        /// <summary>
        /// True if performing a snapshot waveform
        /// </summary>
        private bool m_snapshotInProgress;

        /// <summary>
        /// The snapshot start time if in progress
        /// </summary>
        private DateTime m_startSnapshot;

        /// <summary>
        /// Shows a ScopeMessageBox modally and disposes it as soon as the user answers. Every
        /// calibration prompt in this class goes through here, except the modeless please-wait box
        /// in OhmsCalibration.
        /// </summary>
        private DialogResult ShowMessage(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult dialogResult = DialogResult.None;

            using (ScopeMessageBox messageBox = new ScopeMessageBox())
            {
                dialogResult = messageBox.Show(owner, message, title, buttons, icon);
            }

            return dialogResult;
        }

        #region Probe Calibration

        public void ProbeCalibration(global::Dortatro.Scope.Common.Library.TraceId traceId)
        {
            // Recording is stopped so the probe sweep can be configured. Calibration is forced
            // even when the trace is already calibrated or was cancelled, and StartRecording then
            // runs CalibrationAllProbes, which skips this now-calibrated trace.
            bool wasScopeRecording = IsRecording();
            if (wasScopeRecording)
            {
                this.StopRecording();
                CalibrateProbe(traceId, true);
                this.StartRecording();
            }
        }
        /// <summary>
        /// Method used to check for an instance the scope is currently recording if
        /// so will set the flag to start recording if not recording will run the
        /// calibrate probe method as normal.
        /// </summary>
        protected void CalibrationAllProbes()
        {
            // When called from StartRecording, recording has not begun yet, so this is false and
            // nothing is stopped. The field is shared with DoAutomaticThreshold and
            // StartManualThreshold, so whichever of them ran last decides its value.
            m_wasScopeRecording = IsRecording();

            if (m_wasScopeRecording)
            {
                this.StopRecording();
            }

            // Every trace is checked. CalibrateProbe skips disabled traces and traces already
            // calibrated or cancelled, so only pressure, vacuum, ohms and diode probes that still
            // need calibration prompt the user.
            foreach (Trace trace in m_scopeSettings.Traces)
            {
                CalibrateProbe(trace.Id, false);
            }

            if (m_wasScopeRecording)
            {
                this.StartRecording();
            }
        }

        /// <summary>
        /// Calibrate the vacuum pressure probes
        /// </summary>
        /// <param name="traceId">the trace to be calibrated</param>
        /// <param name="forceCalibration">bool to determine if it was forced to calibrate or not</param>
        protected void CalibrateProbe(global::Dortatro.Scope.Common.Library.TraceId traceId, bool forceCalibration)
        {
            // Needs settings already received through ScopeBusiness_OnScopeSettingsChangeEvent.
            // With no settings, a missing or disabled trace, or a trace that does not support
            // calibration, it returns without prompting.
            if (m_scopeSettings != null)
            {
                Trace trace = m_scopeSettings.Traces[traceId];
                if (trace != null && trace.Enabled.Value == true && trace.IsSupportedCalibrate)
                {
                    // The four pressure and vacuum probe types use the 5 V reference procedure,
                    // and ohms and diode probes use the shorted-lead procedure below. Unless
                    // forced, a probe is calibrated once: the result and the cancel flag are
                    // stored on the trace, so a user who cancels is not asked again on the next
                    // start.
                    if (((trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_VACUUM_100) ||
                          (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_100) ||
                          (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_500) ||
                          (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_PRESSURE_5000)) == true)
                    {
                        if ((trace.Calibrated == false && trace.CalibrationCancelled == false) || forceCalibration)
                        {
                            bool calibrated = false;
                            bool cancelled = false;

                            PressureVacuumCalibration(trace.Id, out calibrated, out cancelled);
                            trace.Calibrated = calibrated;
                            trace.CalibrationCancelled = cancelled;

                            // Listeners receive the trace id, the outcome and the current
                            // settings, whether the calibration succeeded or was cancelled.
                            if (OnProbeCalibrationUpdate != null)
                            {
                                OnProbeCalibrationUpdate(this, new ProbeCalibrationUpdateEventArgs(trace.Id, calibrated, m_scopeSettings));
                            }
                        }
                    }
                    else
                    {
                        if (((trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS) || (trace.Probe.Type == TraceProbe.TraceProbeType.PROBE_DIODE)) == true)
                        {
                            if ((trace.Calibrated == false && trace.CalibrationCancelled == false) || forceCalibration)
                            {
                                bool calibrated = false;
                                bool cancelled = false;

                                this.OhmsCalibration(trace.Id, out calibrated, out cancelled);
                                trace.Calibrated = calibrated;
                                trace.CalibrationCancelled = cancelled;

                                if (OnProbeCalibrationUpdate != null)
                                {
                                    OnProbeCalibrationUpdate(this, new ProbeCalibrationUpdateEventArgs(trace.Id, calibrated, m_scopeSettings));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the user-facing loop around DoProbeCalibration: a Yes/No prompt first, then
        /// repeated attempts for as long as the user answers Yes to the failure prompt. Every path
        /// ends with exactly one of calibrated or cancelled set to true.
        /// </summary>
        protected void PressureVacuumCalibration(TraceId traceId,
                                                        out bool calibrated,
                                                        out bool cancelled)
        {
            calibrated = false;
            cancelled = false;

            TraceId id = traceId;
            // The title is the trace id text followed by the probe name, and every prompt in this
            // calibration uses it.
            string calibrationMessageTitle = (traceId?.ToString()) + " " + m_scopeSettings.Traces[traceId].Probe.Name;
            Form owner = Form.ActiveForm;
            DialogResult dialogResultYesNo = ShowMessage(owner,
                                                         (Resources.VacuumProbeCalibrationMessage),
                                                         calibrationMessageTitle,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Asterisk);

            // Form.ActiveForm is null when no application window is active, so each repaint after
            // a prompt is guarded.
            if (owner != null)
            {
                owner.Refresh();
            }

            if (dialogResultYesNo == DialogResult.Yes)
            {
                bool probeCalibrationSucceeded = false;
                // The loop ends on a successful calibration or when the user declines a retry. A
                // declined retry sets probeCalibrationSucceeded only to leave the loop and reports
                // cancelled instead.
                while (probeCalibrationSucceeded == false)
                {
                    probeCalibrationSucceeded = DoProbeCalibration(m_scopeSettings.Traces[traceId]);
                    if (probeCalibrationSucceeded == false)
                    {
                        owner = Form.ActiveForm;
                        dialogResultYesNo = ShowMessage(owner,
                                                         (Resources.ProbeCalibrationFailedMessage),
                                                         calibrationMessageTitle,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Warning);
                        if (owner != null)
                        {
                            owner.Refresh();
                        }

                        if (dialogResultYesNo == DialogResult.Yes)
                        {
                            probeCalibrationSucceeded = false;
                        }
                        else
                        {
                            probeCalibrationSucceeded = true;
                            cancelled = true;
                        }
                    }
                    else
                    {
                        calibrated = true;
                    }
                }
            }
            else
            {
                cancelled = true;
            }
        }
        /// <summary>
        /// Executes the pressure vacuum probe calibration logic based on given trace data.
        /// </summary>
        /// <param name="tracedata">the trace to be used in this calibration</param>
        /// <returns>True if successful otherwise false</returns>
        protected bool DoProbeCalibration(Trace tracedata)
        {
            // Works in two passes. The auxiliary supply reference is read on channel 4 and must
            // lie between 4.8 and 5.6; the probe at atmosphere is then read on its own channel and
            // must convert to between 0.44 and 0.6. On success the stored gain becomes 5 divided
            // by the reference reading and the stored offset becomes the averaged atmosphere
            // count.
            float adjustedReading5V = 0;
            float adjustedReadingAtm = 0;
            float gain = 0;

            int results = 0;
            ushort channel_counts1;
            ushort channel_counts2;
            ushort channel_counts3;
            ushort channel_counts4;

            // The live validation is swapped for one built from a DC-coupled copy of the settings.
            // Each of the three return paths puts this saved object back, so the caller's
            // configuration is unchanged afterwards.
            ScopeSettingsValidation tempValidate = m_scopeSettingsValidation;

            IScopeConfiguration sc = ScopeConfiguration.Instance;
            float calGain = sc.GetLSPIProbeGain(tracedata.Id.Value, tracedata.Probe.Type);
            float calOffset = sc.GetLSPIProbeOffset(tracedata.Id.Value, tracedata.Probe.Type);
            // Setting the stored gain to 1 and offset to 0 makes GetCalibratedProbeGain and
            // GetCalibratedProbeOffset fall back to the plain channel values during this sweep.
            // The old values are written back if either check fails.
            sc.SetLSPIProbeGain(tracedata.Id.Value, tracedata.Probe.Type, 1.0f);
            sc.SetLSPIProbeOffset(tracedata.Id.Value, tracedata.Probe.Type, 0.0f);

            ScopeSettings tempScopeSettings = new ScopeSettings(m_scopeSettings);
            tempScopeSettings.Triggers.SelectedTrigger.Level.Value = 10;
            tempScopeSettings.Traces[tracedata.Id].Coupling.Value = TraceCoupling.TraceCouplingType.Coupling_DC;
            m_scopeSettingsValidation = new ScopeSettingsValidation(tempScopeSettings);

            // Starting and stopping a sweep sends the temporary configuration to the device and
            // recomputes m_gain and m_offset before the raw ADC reads.
            SignalSweepStart();

            SignalSweepStop();
            // Channel 4 is switched to the 100 V DC range for the reference read. The 250 ms sleep
            // lets the reference relay settle before the first sample.
            m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts100, Cpld.ScopeCoupling.Dc);
            System.Threading.Thread.Sleep(250); //wait for the reference voltage relay to settle on the first read

            results = 0;
            // Sums 100 raw channel-4 reads for an average; the total fits easily in an int because
            // each count is a ushort.
            for (int j = 0; j < 100; j++)
            {
                m_labScopeApi.Adc_Read(out channel_counts1, out channel_counts2, out channel_counts3, out channel_counts4);
                results = results + channel_counts4;
            }
            results = (ushort)(results / 100);
            // Uses the auxiliary supply factors that LabScopeOn read from the EEPROM. Example:
            // offset 10, multiplier 5 and divisor 1000 turn an average count of 1050 into (1050 -
            // 10) * 5 / 1000 = 5.2.
            adjustedReading5V = ((float)(results - m_Aux_Offset) * (float)(m_Aux_Multiplier)) / (float)(m_Aux_Divisor);

            // A reference outside 4.8 to 5.6 fails the attempt. The stored values and the
            // validation are restored, and the caller may ask the user to retry.
            if (adjustedReading5V < 4.8 || adjustedReading5V > 5.6)
            {
                sc.SetLSPIProbeGain(tracedata.Id.Value, tracedata.Probe.Type, calGain);
                sc.SetLSPIProbeOffset(tracedata.Id.Value, tracedata.Probe.Type, calOffset);
                m_scopeSettingsValidation = tempValidate;
                return false;
            }
            else
            {
                // A second start and stop reapplies the temporary configuration after the
                // channel-4 reference read, before the probe's own channel is sampled.
                SignalSweepStart();

                SignalSweepStop();

                results = 0;
                for (int j = 0; j < 100; j++)
                {
                    m_labScopeApi.Adc_Read(out channel_counts1, out channel_counts2, out channel_counts3, out channel_counts4);
                    // Trace ids start at 1, so id 1 adds channel_counts1, id 2 adds
                    // channel_counts2, and so on; any other id adds nothing and leaves the total
                    // at 0.
                    switch (tracedata.Id.Value)
                    {
                        case 1:
                            results = results + channel_counts1;
                            break;
                        case 2:
                            results = results + channel_counts2;
                            break;
                        case 3:
                            results = results + channel_counts3;
                            break;
                        case 4:
                            results = results + channel_counts4;
                            break;
                    }
                }
                results = results / 100;

                // Converts the atmosphere average with the channel's gain and offset from the
                // sweep above; the channel index is the trace id minus 1.
                adjustedReadingAtm = Convert_CountsToVoltage(tracedata.Id.Value - 1, (ushort)results);

                // An atmosphere reading outside 0.44 to 0.6 fails the attempt with the same
                // restore as the reference check.
                if (adjustedReadingAtm < 0.44 || adjustedReadingAtm > 0.6)
                {
                    sc.SetLSPIProbeGain(tracedata.Id.Value, tracedata.Probe.Type, calGain);
                    sc.SetLSPIProbeOffset(tracedata.Id.Value, tracedata.Probe.Type, calOffset);
                    m_scopeSettingsValidation = tempValidate;
                    return false;
                }
                else
                {
                    // Example: a 5.2 reference reading gives a gain of 5 / 5.2, about 0.96. The
                    // offset stored is the averaged count itself, for example 300, which
                    // GetCalibratedProbeOffset later returns for DC coupling in place of the
                    // channel offset.
                    gain = 5.0f / (adjustedReading5V);
                    sc.SetLSPIProbeGain(tracedata.Id.Value, tracedata.Probe.Type, gain);
                    sc.SetLSPIProbeOffset(tracedata.Id.Value, tracedata.Probe.Type, results);
                    m_scopeSettingsValidation = tempValidate;
                    return true;
                }
            }
        }

        /// <summary>
        /// Method used to apply the gain that was stored based on the 
        /// given probe
        /// </summary>
        /// <param name="channel">containts the channel that is being passed in</param>
        /// <param name="probeType">contains the probetype of that channel</param>
        /// <param name="calGain">contains the Cal Gain that was passed in</param>
        /// <returns>the updated calibrated Gain</returns>
        public float GetCalibratedProbeGain(int channel, TraceProbe.TraceProbeType probeType, float calGain)
        {
            // For pressure and vacuum probes the stored probe gain scales the channel gain
            // computed from the EEPROM span, and a stored gain of exactly 0 counts as absent.
            // Example: channel gain 0.0025 and stored gain 0.96 give 0.0024. Other probe types
            // return the channel gain unchanged.
            float gain = 0;
            IScopeConfiguration sc = ScopeConfiguration.Instance;

            switch (probeType)
            {
                // IPT probes require the EEPROM gain
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:

                    gain = sc.GetLSPIProbeGain(channel, probeType);
                    break;
            }

            if (gain == 0)
                gain = calGain; // Only apply channel calibration if the EEPROM gain is not valid
            else
                gain = calGain * gain; // Apply calibration after stored factory gain


            return gain;
        }

        /// <summary>
        /// Method used to apply the offset that was stored based on the 
        /// given probe
        /// </summary>
        /// <param name="channel">containts the channel that is being passed in</param>
        /// <param name="probeType">contains the probetype of that channel</param>
        /// <param name="offset">contains the Offset that was passed in</param>
        /// <returns>the updated Offset</returns>
        public float GetCalibratedProbeOffset(int channel, TraceProbe.TraceProbeType probeType, float offset)
        {
            // Pressure and vacuum probes use the stored probe offset only with DC coupling. For AC
            // coupling offsetVal is 0, and because 0 counts as absent, the channel's EEPROM offset
            // passed in is returned. Example: a stored offset of 300 gives 300 with DC coupling
            // and the passed offset with AC.
            float offsetVal = 0;

            switch (probeType)
            {
                // Only IPT probes require the EEPROM offset
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:

                    // Looks the trace up by an int index built from the 1-based channel number,
                    // rather than by TraceId as elsewhere in this class.
                    int i = channel - 1; // traceID is plus one as it starts from 1.
                    if (m_scopeSettings.Traces[i].Coupling.Value == TraceCoupling.TraceCouplingType.Coupling_AC)
                    {
                        offsetVal = 0; // IPT probes need to be zero and not applied to EEPROM if set to 5mv/Div else, and offset of 0 will be used for voltage calcs until we do offset adjust for IPT probes
                    }
                    else
                    {
                        offsetVal = ScopeConfiguration.Instance.GetLSPIProbeOffset(channel, probeType);
                    }
                    break;
            }

            if (offsetVal == 0)
                offsetVal = offset; // Only apply channel calibration if the EEPROM offset is not valid

            return offsetVal;
        }
        /// <summary>
        /// True only for the M4, M5 and M6 hardware types; every other type returns false.
        /// </summary>
        public bool IsModuleHardwareType()
        {
            bool isModuleHardwareType = false; ;

            //is this type of car scope? 
            if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4 ||
                m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 ||
                m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
            {
                isModuleHardwareType = true;
            }

            return isModuleHardwareType;
        }

        /// <summary>
        /// Method used to get whether or not any of the traces enabled
        /// require power.
        /// </summary>
        /// <returns>true if auxpower supply is need otherwise false</returns>
        private bool AuxPowerSupplyNeeded()
        {
            // Any enabled trace whose probe needs power (the pressure and vacuum types in
            // ScopeChannelData) makes the result true, and the answer goes to Adc_Start. Each call
            // overwrites the shared m_probeInfo.
            bool ret = false;

            foreach (Trace trace in m_scopeSettings.Traces)
            {

                if (trace.Enabled.Value == true)
                {
                    int chanIndex = trace.Id.Value - 1;
                    ScopeChannelData(chanIndex, out m_probeInfo);
                    if (m_probeInfo.requiresPower == true)
                        ret = true;
                }
            }

            return ret;
        }
        /// <summary>
        /// Zeroes an ohms or diode probe with its leads shorted. Once the user agrees, it switches
        /// to a fixed scale, waits until the reading drops below 100, accepts it once it is at most
        /// 10, and then stores one lead resistance per ohms scale or a single diode offset. The
        /// corrections are saved first and put back on any cancel, failure or exception.
        /// </summary>
        protected void OhmsCalibration(TraceId traceId,
                                              out bool calibrated,
                                              out bool cancelled)
        {
            bool userCancel = false;
            calibrated = false;
            cancelled = false;

            string calibrationMessageTitle = m_scopeSettings.Traces[traceId].Probe.Name;
            // Clone makes a separate array, because the live one is zeroed and refilled below.
            float[] saveLeadResistance = (float[])m_ohmsLeadResistances.Clone();
            float saveDiodeOffset = m_diodeVoltageOffset;
            Form owner = Form.ActiveForm;
            DialogResult dialogResultYesNo = ShowMessage(owner,
                                                         Resources.OhmsProbeCalibrationMessage,
                                                         calibrationMessageTitle,
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Asterisk);
            if (owner != null)
            {
                owner.Refresh();
            }

            if (dialogResultYesNo == System.Windows.Forms.DialogResult.Yes)
            {
                ScopeSettingsValidation tempScopeSettingsValidation = m_scopeSettingsValidation;

                // Only the reference is kept here. m_scopeSettings is replaced by a copy below, so
                // the scale and sweep changes stay off the caller's object, and the autoscale flag
                // is later written back onto it.
                ScopeSettings tempScopeSettings = m_scopeSettings;
                bool autoScale = m_scopeSettings.Traces[traceId].Probe.Scales.IsAutoScaleSelected;

                try
                {
                    m_scopeSettings = new ScopeSettings(tempScopeSettings);
                    // Autoscale is switched off on the copy so that the fixed scales chosen here
                    // are used as set.
                    m_scopeSettings.Traces[traceId].Probe.Scales.IsAutoScaleSelected = false;

                    if (m_scopeSettings.Traces[traceId].Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS)
                    {
                        // Ohms probes start on the 400 scale and diode probes on the 2 scale, both
                        // with a 1.0 sweep.
                        m_scopeSettings.Traces[traceId].Scale = m_scopeSettings.Traces[traceId].Probe.Scales[400.0];
                    }
                    else
                    {
                        m_scopeSettings.Traces[traceId].Scale = m_scopeSettings.Traces[traceId].Probe.Scales[2.0];
                    }

                    m_scopeSettings.Sweep = m_scopeSettings.Sweeps[1.0];
                    m_scopeSettingsValidation = new ScopeSettingsValidation(m_scopeSettings);

                    // The corrections are cleared so that the readings taken next are uncorrected
                    // lead values, not differences from the previous calibration.
                    for (int i = 0; i < m_ohmsLeadResistances.Length; i++)
                    {
                        m_ohmsLeadResistances[i] = 0;
                    }
                    m_diodeVoltageOffset = 0;

                    DialogResult connectLeadsDialogReultOKCancel;

                    float averageOhms;
                    // Repeats the connect prompt until the reading is under 100. A failed read
                    // returns positive infinity and so also repeats, and Cancel restores the saved
                    // corrections and leaves with cancelled set to true.
                    do
                    {
                        connectLeadsDialogReultOKCancel = ShowMessage(owner,
                                 Resources.OhmsProbeCalibrationConnectMessage,
                                 calibrationMessageTitle,
                                 MessageBoxButtons.OKCancel,
                                 MessageBoxIcon.Asterisk);

                        if (owner != null)
                        {
                            owner.Refresh();
                        }

                        if (connectLeadsDialogReultOKCancel == DialogResult.Cancel)
                        {
                            userCancel = true;
                            m_ohmsLeadResistances = saveLeadResistance;
                            m_diodeVoltageOffset = saveDiodeOffset;

                            calibrated = false;
                            cancelled = true;
                            break;
                        }

                        averageOhms = GetOhmsCalibrationAverageReading(traceId);
                    }
                    while (!(averageOhms < 100));  // Till user connects leads before the user clicks OK

                    if (userCancel == false)
                    {
                        DialogResult retryDialogResultYesNo;
                        // Each pass takes a fresh reading and accepts one of at most 10. Otherwise
                        // a Yes on the failure prompt tries again, and No leaves the loop with
                        // calibrated still false.
                        do
                        {
                            averageOhms = GetOhmsCalibrationAverageReading(traceId);
                            if (averageOhms <= 10)
                            {
                                calibrated = true;
                                if (m_scopeSettings.Traces[traceId].Probe.Type == TraceProbe.TraceProbeType.PROBE_OHMS)
                                {
                                    float[] ohmsScaleValues;
                                    // Six scale values are walked in order, and each reading is
                                    // stored at the same index of m_ohmsLeadResistances.
                                    // ConvertLabScopeChannelData later subtracts the entry at the
                                    // validation's OhmsLeadResistanceIndex.
                                    if (this.m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4)
                                    {
                                        ohmsScaleValues = new float[] { 40, 400, 4000, 40000, 400000, 4000000 };
                                    }
                                    else
                                    {
                                        ohmsScaleValues = new float[] { 40, 400, 4000, 40000, 400000, 4000000 };
                                    }
                                    // A modeless please-wait box stays up while the six scales are
                                    // measured and is disposed when the using block ends.
                                    using (ScopeMessageBox messageBox = new ScopeMessageBox())
                                    {
                                        messageBox.StartPosition = FormStartPosition.CenterScreen;
                                        messageBox.ShowModeless(owner,
                                                                    Resources.OhmsProbeCalibrationPleaseWait,
                                                                    calibrationMessageTitle,
                                                                    MessageBoxIcon.Asterisk);

                                        for (int i = 0; i < ohmsScaleValues.Length; i++)
                                        {
                                            m_scopeSettings.Traces[traceId].Scale = m_scopeSettings.Traces[traceId].Probe.Scales[ohmsScaleValues[i]];
                                            // A new validation for each scale makes the next sweep
                                            // in GetOhmsCalibrationAverageReading run on that
                                            // scale.
                                            m_scopeSettingsValidation = new ScopeSettingsValidation(m_scopeSettings);
                                            averageOhms = GetOhmsCalibrationAverageReading(traceId);
                                            m_ohmsLeadResistances[i] = averageOhms;
                                        }
                                    }
                                }
                                else // must be PROBE_DIODE
                                {
                                    // Diode probes keep only this single reading, which is
                                    // subtracted from every later diode voltage.
                                    m_diodeVoltageOffset = averageOhms;
                                }
                                break;
                            }
                            else
                            {
                                retryDialogResultYesNo = ShowMessage(owner,
                                     Resources.ProbeCalibrationFailedMessage,
                                     calibrationMessageTitle,
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Asterisk);

                                if (owner != null)
                                {
                                    owner.Refresh();
                                }
                            }
                        }
                        while (retryDialogResultYesNo != DialogResult.No);

                        // Without an accepted reading, the previous corrections come back and the
                        // result counts as cancelled.
                        if (calibrated == false)
                        {
                            m_ohmsLeadResistances = saveLeadResistance;
                            m_diodeVoltageOffset = saveDiodeOffset;

                            calibrated = false;
                            cancelled = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the saved corrections are restored and the error is logged;
                    // cancelled keeps the value it had.
                    m_ohmsLeadResistances = saveLeadResistance;
                    m_diodeVoltageOffset = saveDiodeOffset;
                    calibrated = false;
                    Logging.Error("Error Message: ", ex);
                }

                // Puts back the caller's settings object and validation, and writes the original
                // autoscale flag onto that object.
                m_scopeSettings = tempScopeSettings;
                m_scopeSettings.Traces[traceId].Probe.Scales.IsAutoScaleSelected = autoScale;
                m_scopeSettingsValidation = tempScopeSettingsValidation;
            }
            else
            {
                m_ohmsLeadResistances = saveLeadResistance;
                m_diodeVoltageOffset = saveDiodeOffset;

                calibrated = false;
                cancelled = true;
            }
        }

        /// <summary>
        /// Takes one reading: it starts a sweep, waits 500 ms, reads the digital values, then stops
        /// the sweep. A failed read yields positive infinity, which fails both the under-100 and
        /// the at-most-10 tests in OhmsCalibration.
        /// </summary>
        private float GetOhmsCalibrationAverageReading(TraceId traceId)
        {
            this.SignalSweepStart();

            Thread.Sleep(500);

            DigitalUpdateEventArgs digitalUpdateArgs = DigtalValuesRun();

            float averageOhms;
            if (digitalUpdateArgs != null)
            {
                averageOhms = digitalUpdateArgs.DigitalValueList[traceId].Value;
            }
            else
            {
                averageOhms = float.PositiveInfinity;
            }

            this.SignalSweepStop();

            return averageOhms;
        }
        #endregion Probe Calibration
        #region Public Interface

        /// <summary>
        /// Method used to create the scope hardware object
        /// </summary>
        /// <param name="scopeHardwareType">contains the ScopeHardwareType that is being passed in</param>
        /// <param name="scopeDeviceName">contains the ScopeDeviceName that is being passed in</param>
        public ScopeHardwareDortatro(ScopeHardwareType scopeHardwareType,
                                 string scopeDeviceName)
        {
            // Only stores the type and name and creates objects here; the device is not powered
            // until Open calls LabScopeOn.
            m_scopeHardwareType = scopeHardwareType;
            m_scopeDeviceName = scopeDeviceName;

            // The hardware type is also set on CyUsbLayer, which is reached through its class
            // name, so the value applies beyond this instance.
            CyUsbLayer.ScopeHardwareType = m_scopeHardwareType;

            // Every event starts unsignalled. The abort events end the worker threads, the update
            // events wake them, and the snapshot events end SnapshotThread.
            m_eventAbortWaveform = new ManualResetEvent(false);
            m_eventAbortDigital = new ManualResetEvent(false);
            m_eventAbortManualSnapshot = new ManualResetEvent(false);
            m_eventEndManualSnapshot = new ManualResetEvent(false);
            m_eventUpdateWaveformValues = new ManualResetEvent(false);
            m_eventUpdateDigitalValues = new ManualResetEvent(false);
            m_eventUpdateRpmValues = new ManualResetEvent(false);
            m_eventUpdateBufferValues = new ManualResetEvent(false);

            m_labScopeApi = new LabScopeApi();
            m_stackFrame = new StackFrame();
            // The first Open on M6 hardware runs the FPGA version check.
            m6FpgaDownloadState = M6FPGADownloadState.NotChecked;
        }

        /// <summary>
        /// Method used to request update the waveform values
        /// </summary>
        public void RequestUpdateWaveformValues()
        {
            // Wakes WaveformThread for one capture. The thread resets the event before capturing,
            // so several calls made before it wakes produce a single capture.
            m_eventUpdateWaveformValues.Set();
        }

        /// <summary>
        /// Method used to request update the digital values
        /// </summary>
        public void RequestUpdateDigitalValues()
        {
            // Wakes DigitalThread for one digital readout, or one ignition readout on an ignition
            // sweep.
            m_eventUpdateDigitalValues.Set();
        }

        /// <summary>
        /// Method used to request update the rpm values
        /// </summary>
        public void RequestUpdateRpmValues()
        {
            // Wakes DigitalThread for one RPM read. A failed read sets the event again, so the
            // next wait retries it.
            m_eventUpdateRpmValues.Set();
        }

        /// <summary>
        /// Method used to request update the buffer values
        /// </summary>
        public void RequestUpdateBufferValues()
        {
            // Wakes DigitalThread to report how full the buffer is, based on the device's silo
            // level counters.
            m_eventUpdateBufferValues.Set();
        }

        /// <summary>
        /// Caller use this method to resume driver after computer come out of suspension
        /// </summary>
        public void Resume()
        {
            CyUsbLayer.UsbResumeDriver();
        }

        /// <summary>
        /// Caller use this method to suspend driver before computer goes into suspension
        /// </summary>
        public void Suspend()
        {
            CyUsbLayer.UsbSuspendDriver();
        }
        /// <summary>
        /// Will open the driver to perform recording or playing activities.  For example the PC Scope class would be used for recording.
        /// As for the Data Player would be used for playback.
        /// </summary>
        /// 
        public OpenStatus Open(ScopeInstanceType instanceType)
        {

            // Refuses while recording or playing, and on M6 hardware first checks the FPGA
            // version. A needed download returns DownloadNeeded before any power-on. The device is
            // powered only when neither instance is open, so a second instance type shares the
            // running hardware.
            if (IsRecording() || IsPlaying())
            {
                return OpenStatus.InUse;
            }

            if (M6PerformFpgaDownloadIfNeeded())
            {
                return OpenStatus.DownloadNeeded;
            }

            if (!m_isScopeOpen && !m_isComponentTestOpen)
            {
                LabScopeOn();
                // Reports communication OK once the device is powered; the event fires only when
                // this differs from the last reported state.
                this.CallbackPeripheralCommunication(true);
            }

            switch (instanceType)
            {
                case ScopeInstanceType.ScopeInstanceType_Labscope:
                    m_isScopeOpen = true;
                    break;
                case ScopeInstanceType.ScopeInstanceType_ComponentTestScope:
                    m_isComponentTestOpen = true;
                    break;
                default:
                    return OpenStatus.NoHardware;
            }

            if (OnOpenHardware != null)
            {
                OnOpenHardware(this, new ScopeInstanceEventArgs(instanceType));
            }

            return OpenStatus.Open;
        }

        /// <summary>
        /// Will close the currently open driver.
        /// </summary>
        public void Close(ScopeInstanceType instanceType, bool powerOff)
        {
            // Closing an instance that is not open returns without raising an event. With powerOff
            // the other instance is closed too, and once both are closed the device is switched
            // off, the buffer emptied and communication reported lost.
            if ((instanceType == ScopeInstanceType.ScopeInstanceType_Labscope && m_isScopeOpen == false) ||
                (instanceType == ScopeInstanceType.ScopeInstanceType_ComponentTestScope && m_isComponentTestOpen == false))
            {
                return;
            }

            switch (instanceType)
            {
                case ScopeInstanceType.ScopeInstanceType_Labscope:
                    m_isScopeOpen = false;
                    if (powerOff)
                        m_isComponentTestOpen = false;
                    break;
                case ScopeInstanceType.ScopeInstanceType_ComponentTestScope:
                    m_isComponentTestOpen = false;
                    if (powerOff)
                        m_isScopeOpen = false;
                    break;
                default:
                    return;
            }

            if (m_isScopeOpen == false && m_isComponentTestOpen == false)
            {
                LabScopeOff(true);
                // Buffer size and position drop to zero and the zoom buffer is discarded, so
                // playback after this needs a new recording.
                m_bufferPosition = m_bufferSize = 0;
                m_bufferedDataList = null;
                CallbackPeripheralCommunication(false);
            }

            if (OnCloseHardware != null)
            {
                OnCloseHardware(this, new ScopeInstanceEventArgs(instanceType));
            }
        }

        /// <summary>
        /// Will let the caller know if the driver is open or not.
        /// </summary>
        /// <returns>True open false otherwise</returns>
        public bool IsOpen()
        {
            if (m_isScopeOpen == false && m_isComponentTestOpen == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Will start recording into a buffer.
        /// Subscirbe to the waveform, digital, and RPM update events to
        /// be notified when scope signals are available.  Also, the
        /// event's eventargs derivatives are where the signal are returned.
        /// </summary>
        /// <returns>Nothing</returns>
        public void StartRecording()
        {
            // Drops any zoom buffer and any pending snapshot first, so position and size come from
            // the new recording. It throws if the hardware is closed, already recording or
            // playing, then calibrates probes that need it (which can prompt the user) before the
            // threads start.
            m_bufferedDataList = null;
            m_snapshotInProgress = false;

            if (IsOpen() == false)
            {
                throw new Exception("StartRecording: hardware not open");
            }
            if (IsRecording() == true)
            {
                throw new Exception("StartRecording: already recording");
            }
            if (IsPlaying() == true)
            {
                throw new Exception("StartRecoding: currently playing");
            }

            // Check and calibrate (if needed) any vacuum/pressure/ohmns/diode probes
            CalibrationAllProbes();


            // Threads start before m_recording is set, so IsRecording stays false during
            // calibration and during the SignalSweepStart inside StartThreads.
            StartThreads();
            m_recording = true;

            if (OnStartRecording != null)
            {
                OnStartRecording(this, new EventArgs());
            }
        }

        /// <summary>
        /// Will stop the recording operation thus allowing playback and data currently recorded analysis.
        /// </summary>
        /// <returns>Nothing</returns>
        public void StopRecording()
        {
            // Clears m_recording before stopping the threads, then chooses the buffer position
            // shown for playback. The end time is taken before StopThreads, so the wait to join
            // the threads is not counted in a snapshot's length.
            if (IsOpen() == false)
            {
                throw new Exception("StopRecording: hardware not open");
            }
            if (IsPlaying() == true)
            {
                throw new Exception("StopRecording: currently Playing");
            }
            if (IsRecording() == false)
            {
                throw new Exception("StopRecording: not currently recording");
            }

            m_recording = false;
            DateTime endSnapshot = DateTime.Now;

            // StopThreads ends with SignalSweepStop, which loads m_bufferSize and m_bufferPosition
            // from the device.
            StopThreads();

            // Multimeter and ignition sweeps keep the device's buffer position unchanged.
            if ((m_scopeSettingsValidation.ScopeType != ScopeType.ScopeType_DigitalMeter) && !m_scopeSettingsValidation.IsIgnitionSweep)
            {
                // During a snapshot the position is moved back by the elapsed time in samples.
                // Example: 2 s elapsed on a 1 s sweep of 500 points is 1000 samples, so a
                // 131072-point buffer puts the position at 130072; a span at least as large as the
                // buffer sets 0.
                if (m_snapshotInProgress == true)
                {
                    TimeSpan recordingTime = new TimeSpan(0);
                    recordingTime = endSnapshot - m_startSnapshot;
                    uint spanInSamples = (uint)((recordingTime.TotalMilliseconds / 1000.0) / m_scopeSettings.Sweep.Seconds * m_adcStartReturns.sweep_res);
                    if (spanInSamples < BufferSize.Value)
                    {
                        m_bufferPosition = BufferSize.Value - spanInSamples;
                    }
                    else
                    {
                        m_bufferPosition = 0;
                    }

                    m_snapshotInProgress = false;
                }
                else if (BufferSize.Value < FrameSize.Value)
                {
                    // Not enough data recorded to even fill a frame
                    BufferPosition = new BufferPosition(0);
                }
                else if ((BufferSize.Value - BufferPosition.Value) < FrameSize.Value)
                {
                    // Not enough data recorded to fill a frame because position not at end
                    BufferPosition = new BufferPosition(BufferSize.Value - FrameSize.Value);
                }
            }

            if (OnStopRecording != null)
            {
                OnStopRecording(this, new EventArgs());
            }
        }

        /// <summary>
        /// Will return true if the driver is recording else false if the driver is not recording.
        /// </summary>
        /// <returns>True for recording, false if not recording</returns>
        public bool IsRecording()
        {
            return m_recording;
        }

        /// <summary>
        /// Will start playing data from a previously recorded buffer.
        /// </summary>
        /// <returns>Nothing</returns>
        public void StartPlaying()
        {
            // Only sets the flag and raises OnStartPlaying after the state checks; data is read
            // later through GetWaveforms at BufferPosition.
            if (IsOpen() == false)
            {
                throw new Exception("StartPlaying: hardware not open");
            }
            if (IsRecording() == true)
            {
                throw new Exception("StartPlaying: currently recoding");
            }
            if (IsPlaying() == true)
            {
                throw new Exception("StartPlaying: already playing");
            }

            m_playing = true;

            if (OnStartPlaying != null)
            {
                OnStartPlaying(this, new EventArgs());
            }
        }

        /// <summary>
        /// Will stop data playback and notify any interested objects via the OnStopPlaying event.
        /// </summary>
        /// <returns></returns>
        public void StopPlaying()
        {
            // Mirrors StartPlaying: after the same state checks it clears the flag and raises
            // OnStopPlaying.
            if (IsOpen() == false)
            {
                throw new Exception("StopPlaying: hardware not open");
            }
            if (IsRecording() == true)
            {
                throw new Exception("StopPlaying: currently recording");
            }
            if (IsPlaying() == false)
            {
                throw new Exception("StopPlaying: not playing");
            }

            m_playing = false;

            if (OnStopPlaying != null)
            {
                OnStopPlaying(this, new EventArgs());
            }
        }

        /// <summary>
        /// Will return true if the driver is playing else false if the driver is not playing.
        /// </summary>
        /// <returns>True for playing, false if not playing</returns>
        public bool IsPlaying()
        {
            return m_playing;
        }

        /// <summary>
        /// Will start a background thread that waits the specified percentage of time before exiting.
        /// If the scope module supports this functionality the thread should be
        /// started when the signal is detected and exit when the time period exceeds the percentage of the
        /// buffer.
        /// </summary>
        /// <param name="percentAfter">The percent of the buffer.</param>
        /// <returns>Nothing</returns>
        public void StartManualShapshot(int percentAfter)
        {
            // Starts a timer thread for the part of the buffer still to fill after the trigger.
            // StopRecording uses m_startSnapshot to place the buffer position, and
            // ConvertPercentAfterToSeconds gives a worked example of the time.
            float secondsToSleep = ConvertPercentAfterToSeconds(percentAfter);

            m_snapshotInProgress = true;
            m_startSnapshot = DateTime.Now;
            m_snapshotThread = new Thread(new ParameterizedThreadStart(SnapshotThread));
            m_snapshotThread.Start(secondsToSleep);

            if (OnStartManualSnapshot != null)
            {
                EventArgs eventArgs = new EventArgs();
                OnStartManualSnapshot(this, eventArgs);
            }
        }

        /// <summary>
        /// Polls every 100 ms until time runs out or an abort or end request arrives. Time-out and
        /// an end request both raise OnEndManualSnapshot, while an abort raises
        /// OnAbortManualSnapshot. The request events are reset here so the next snapshot starts
        /// clean, and listeners run on this thread.
        /// </summary>
        protected void SnapshotThread(object secondsToSleep)
        {
            // The float seconds become whole milliseconds; 131.072 s gives 131072 ms.
            int millisecondsToSleep = (int)((float)secondsToSleep * 1000.0);

            TimeSpan sleepTime = new TimeSpan(0, 0, 0, 0, millisecondsToSleep);
            DateTime endTime;
            endTime = DateTime.Now + sleepTime;

            bool success = false;

            bool aborted = false;
            while (true)
            {

                // Time-out is checked before the requests, so a request arriving after expiry
                // still ends as a normal end.
                if (DateTime.Now > endTime)
                {
                    success = true;
                    break;
                }

                if (m_eventAbortManualSnapshot.WaitOne(0, false) == true)
                {
                    m_eventAbortManualSnapshot.Reset();
                    aborted = true;
                    break;
                }

                if (m_eventEndManualSnapshot.WaitOne(0, false) == true)
                {
                    m_eventEndManualSnapshot.Reset();
                    success = true;
                    break;
                }

                Thread.Sleep(100);
            }

            if (aborted)
            {
                if (OnAbortManualSnapshot != null)
                {
                    EventArgs eventArgs = new EventArgs();
                    OnAbortManualSnapshot(this, eventArgs);
                }
            }
            else if (success)
            {
                if (OnEndManualSnapshot != null)
                {
                    EventArgs eventArgs = new EventArgs();
                    OnEndManualSnapshot(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Will imediately stop a manual snapshot in progress and notify
        /// the user via the appropriate events as to the reason for the stop.
        /// </summary>
        /// <param name="abort">True for abort False for end.</param>
        public void EndManualShapshot(bool abort)
        {
            // Signals the snapshot thread and waits for it, so the end or abort event has already
            // been raised when this returns.
            if (abort == true)
            {
                m_eventAbortManualSnapshot.Set();
            }
            else
            {
                m_eventEndManualSnapshot.Set();
            }

            m_snapshotThread.Join();
        }

        /// <summary>
        /// Used to calc/data manual threshold values
        /// </summary>
        /// <param name="traceId">the tracer to calc/data against</param>
        /// <param name="value1">returned Value1 calc/data</param>
        /// <param name="value2">returned Value2 calc/data</param>
        /// <param name="slope">returned slope calc/data</param>
        public void DoAutomaticThreshold(TraceId traceId,
                                                out ThresholdValue value1,
                                                out ThresholdValue value2,
                                                out ThresholdSlope slope)
        {
            // Starts from the trace's current thresholds, then measures the signal for 2 s with
            // the trace forced to test-lead volts on the 50 scale, DC coupling, peak detect on and
            // filter off. Only the validation is built from the copy, so the caller's settings
            // stay untouched. Recording is stopped first and resumed at the end.
            value1 = new ThresholdValue();
            value2 = new ThresholdValue();
            slope = new ThresholdSlope();
            float minimumValue = 0;
            float maximumValue = 0;

            value1.Value = m_scopeSettings.Traces[traceId].ThresholdValue1.Value;
            value2.Value = m_scopeSettings.Traces[traceId].ThresholdValue2.Value;
            slope.Slope = m_scopeSettings.Traces[traceId].ThresholdSlope.Slope;

            m_wasScopeRecording = IsRecording();
            m_wasScopePlaying = IsPlaying();
            if (m_wasScopeRecording)
            {
                StopRecording();
            }

            ScopeSettings tempScopeSettings = new ScopeSettings(m_scopeSettings);

            Trace tempScopeSettingsTrace = tempScopeSettings.Traces[traceId];
            tempScopeSettingsTrace.Probe = tempScopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS];
            tempScopeSettingsTrace.Scale = tempScopeSettingsTrace.Probe.Scales[50.0];
            tempScopeSettingsTrace.Coupling.Value = TraceCoupling.TraceCouplingType.Coupling_DC;
            tempScopeSettingsTrace.PeakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
            tempScopeSettingsTrace.ThresholdValue1.Value = 0;
            tempScopeSettingsTrace.ThresholdValue2.Value = 0;
            tempScopeSettingsTrace.ThresholdSlope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
            tempScopeSettingsTrace.Filter.Value = TraceFilter.FilterStatus.Disabled;
            // Clears the device min/max counts so the 2 s window measures only new samples.
            this.ResetThresholdDigitalMinMaxValues();

            m_scopeSettingsValidation = new ScopeSettingsValidation(tempScopeSettings);

            SignalSweepStart();

            Thread.Sleep(2000);

            GetThresholdValues(traceId, out minimumValue, out maximumValue);

            SignalSweepStop();

            // Injector pulse width probes get fixed presets only when the swing exceeds 0.5. A
            // minimum below -8 gives 5 and -8 with an up slope; otherwise 5 and 25 with a down
            // slope. A smaller swing keeps the current values.
            if (m_scopeSettings.Traces[traceId].Probe.Type == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH)
            {
                if ((maximumValue - minimumValue) > 0.5)
                {
                    if (minimumValue < -8)
                    {
                        value1.Value = 5.0f;
                        value2.Value = -8.0f;
                        slope.Slope = ThresholdSlope.ThresholdSlopeType.Up;

                    }
                    else
                    {
                        value1.Value = 5.0f;
                        value2.Value = 25.0f;
                        slope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
                    }
                }
            }
            else
            {
                // Other probes use the midpoint: a minimum of 1 and a maximum of 13 give 7, with
                // value 2 set to 0 and a down slope.
                value1.Value = minimumValue + ((maximumValue - minimumValue) / 2);
                value2.Value = 0;
                slope.Slope = ThresholdSlope.ThresholdSlopeType.Down;
            }

            // Rebuilding the validation from the unchanged live settings removes the temporary
            // configuration.
            m_scopeSettingsValidation = new ScopeSettingsValidation(m_scopeSettings);

            if (m_wasScopeRecording)
            {
                StartRecording();
            }
        }

        /// <summary>
        /// Used to start manual threshold thread
        /// </summary>
        /// <param name="traceId">tracer id is needed</param>
        public void StartManualThreshold(TraceId traceId)
        {
            // Sets up the same temporary configuration as DoAutomaticThreshold but leaves the
            // sweep running and hands the trace to a ManualThresholdThread; StopManualThreshold
            // undoes this. m_wasScopeRecording records whether StopManualThreshold should restart
            // recording.
            m_wasScopeRecording = IsRecording();
            m_wasScopePlaying = IsPlaying();
            if (m_wasScopeRecording)
            {
                StopRecording();
            }

            // Any previous thread is stopped first, so only one ManualThresholdThread runs at a
            // time.
            if (m_manualThresholdThread != null)
            {
                m_manualThresholdThread.Stop();
                m_manualThresholdThread = null;
            }

            ScopeSettings tempScopeSettings = new ScopeSettings(m_scopeSettings);

            Trace tempScopeSettingsTrace = tempScopeSettings.Traces[traceId];
            tempScopeSettingsTrace.Probe = tempScopeSettings.Probes[TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS];
            tempScopeSettingsTrace.Scale = tempScopeSettingsTrace.Probe.Scales[50.0];
            tempScopeSettingsTrace.Coupling.Value = TraceCoupling.TraceCouplingType.Coupling_DC;
            tempScopeSettingsTrace.PeakDetect.Value = TracePeakDetect.PeakDetectStatus.On;
            tempScopeSettingsTrace.ThresholdValue1.Value = 0;
            tempScopeSettingsTrace.ThresholdValue2.Value = 0;
            tempScopeSettingsTrace.Filter.Value = TraceFilter.FilterStatus.Disabled;
            this.ResetThresholdDigitalMinMaxValues();

            m_scopeSettingsValidation = new ScopeSettingsValidation(tempScopeSettings);
            SignalSweepStart();

            m_manualThresholdThread = new ManualThresholdThread(this, traceId);
            m_manualThresholdThread.Start();

            if (OnStartManualThreshold != null)
            {
                EventArgs eventArgs = new EventArgs();
                OnStartManualThreshold(this, eventArgs);
            }
        }

        /// <summary>
        /// Used to stop manual threshold thread
        /// </summary>
        public void StopManualThreshold()
        {
            // Stops the thread and the sweep, rebuilds the validation from the live settings, and
            // resumes recording if StartManualThreshold had stopped it.
            if (m_manualThresholdThread != null)
            {
                m_manualThresholdThread.Stop();
                m_manualThresholdThread = null;
            }

            SignalSweepStop();

            m_scopeSettingsValidation = new ScopeSettingsValidation(m_scopeSettings);

            if (m_wasScopeRecording)
            {
                StartRecording();
            }

            if (OnStopManualThreshold != null)
            {
                EventArgs eventArgs = new EventArgs();
                OnStopManualThreshold(this, eventArgs);
            }
        }

        /// <summary>
        /// Will find the lowest voltage scale setting available for the given signal.
        /// (Typically used with digital multimeters)
        /// </summary>
        /// <param name="traceId"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public TraceScale FindBestScale(TraceId traceId,
                                               out float min,
                                               out float max)
        {
            // Multimeter mode and ignition sweeps return the current scale with a range of 0 to
            // full scale and take no measurement. Otherwise each scale is tried from the last list
            // entry toward the first, with a 1.5 s settle and a digital read, and the last scale
            // whose readings fit is returned. The first scale that does not fit ends the search.
            if (m_scopeSettings.ScopeType == ScopeType.ScopeType_DigitalMeter ||
                ((m_scopeSettings.ScopeType == ScopeType.ScopeType_IgnitionScope) && (m_scopeSettings.Sweep.IsIgnitionSweep()) == true))
            {
                min = 0;
                max = (float)m_scopeSettings.Traces[traceId].Scale.FullScaleValue;
                return m_scopeSettings.Traces[traceId].Scale;
            }
            else
            {
                // A recording's sweep is stopped so this method can run its own sweeps; it is
                // restarted with the live validation at the end.
                if (m_recording == true)
                {
                    SignalSweepStop();
                }

                ScopeSettingsValidation temporarySettingsValidation = m_scopeSettingsValidation;
                ScopeSettings temporarySettings = m_scopeSettings;
                // The default is the last scale with infinite bounds, which is returned if even
                // that scale does not fit.
                TraceScale scale = m_scopeSettings.Traces[traceId].Probe.Scales[(m_scopeSettings.Traces[traceId]).Probe.Scales.Count - 1];

                min = float.NegativeInfinity;
                max = float.PositiveInfinity;
                const int settleTime = 1500;

                try
                {
                    // Works on a copy with the trace enabled. The lab scope uses a 0.5 sweep and
                    // other types 1.0, and a trigger with no source is switched to auto mode.
                    m_scopeSettings = new ScopeSettings(temporarySettings);
                    m_scopeSettings.Traces[traceId].Enabled.Value = true;
                    if (m_scopeSettings.ScopeType == ScopeType.ScopeType_LabScope)
                    {
                        m_scopeSettings.Sweep = m_scopeSettings.Sweeps[0.5];
                    }
                    else
                    {
                        m_scopeSettings.Sweep = m_scopeSettings.Sweeps[1.0];
                    }

                    if (m_scopeSettings.Triggers.SelectedTrigger.Source.Type == TriggerSource.SourceType.None)
                    {
                        m_scopeSettings.Triggers.SelectedTrigger.Mode.Value = TriggerMode.TriggerModeType.Auto;
                    }

                    TraceScaleList scales = m_scopeSettings.Traces[traceId].Probe.Scales;
                    for (int i = scales.Count - 1; i >= 0; i--)
                    {
                        m_scopeSettings.Traces[traceId].Scale = scales[i];
                        m_scopeSettingsValidation = new ScopeSettingsValidation(m_scopeSettings);
                        this.ResetThresholdDigitalMinMaxValues();

                        SignalSweepStart();

                        Thread.Sleep(settleTime);

                        DigitalUpdateEventArgs digitalUpdateArgs = DigtalValuesRun();
                        SignalSweepStop();

                        // A failed read is replaced by a DigitalValue built with zeros for the
                        // checks below.
                        DigitalValue minmax = (digitalUpdateArgs != null) ? digitalUpdateArgs.DigitalValueList[traceId] : new DigitalValue(traceId, 0, 0, 0, 0, 0, 0);
                        // A scale fails when min or max is NaN, exceeds the value's own limits, or
                        // when the span or either magnitude exceeds the scale's full-scale value.
                        // Example: on a 20 full scale, 0 to 18 fits but -3 to 18 does not, because
                        // the span is 21.
                        if (Single.IsNaN(minmax.Max) || Single.IsNaN(minmax.Min) ||
                            minmax.IsHighLimitExceeded(minmax.Max) ||
                            minmax.IsLowLimitExceeded(minmax.Min) ||
                            (minmax.Max - minmax.Min) > scales[i].FullScaleValue ||
                            System.Math.Abs(minmax.Min) > scales[i].FullScaleValue ||
                            System.Math.Abs(minmax.Max) > scales[i].FullScaleValue)
                        {
                            break;
                        }

                        scale = scales[i];
                        min = minmax.Min;
                        max = minmax.Max;
                    }
                }
                catch (Exception ex)
                {
                    Logging.Error("Error Message: ", ex);
                }

                // The live settings and validation are put back whether or not the loop threw.
                m_scopeSettings = temporarySettings;
                m_scopeSettingsValidation = temporarySettingsValidation;
                if (m_recording == true)
                {
                    SignalSweepStart();
                }

                return scale;
            }
        }

        /// <summary>
        /// Will reset the digital minimum and maximum values.  This should be done when the scale setting changes.
        /// </summary>
        public void ResetDigitalMinMaxValues()
        {
            // Fills four min/max pairs with 0xFFFF for each minimum and 0 for each maximum, so the
            // device's next sample replaces both; the loop advances i twice per pass to fill one
            // pair. The device counters are reset only while recording or playing, while the
            // multimeter and RPM min/max are reset in every case.
            ushort[] min_max_counts = new ushort[4 * 2];
            for (int i = 0; i < min_max_counts.Length; i++)
            {
                min_max_counts[i++] = 0xFFFF;
                min_max_counts[i] = 0x0;
            }

            if (IsRecording() == true || IsPlaying() == true)
            {
                LabScopeApi.Reset_MinMax(min_max_counts);
                if (m_scopeSettingsValidation.IsIgnitionSweep)
                {
                    LabScopeApi.Reset_Kv_MinMaxAve();
                }
            }
            MultimeterResetDigitalMinMaxValues();
            LabScopeApi.Reset_RpmMinMax();
        }

        /// <summary>
        /// Returns the ScopeSettings class with the correct configuration for the PC Scope Hardware Module.
        /// This should be used for the PC Scope Edition of the application.
        /// </summary>
        /// <param name="scopeType">ScopeType_Normal, ScopeType_IgnitionScope, ScopeType_GraphingMeter, or
        ///                         ScopeType_DigitalMeter.  This normally comes from the PC Scope Settings.</param>
        /// <returns>ScopeSettings</returns>
        public ScopeSettings CreateScopeSettings(ScopeType scopeType, PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits)
        {
            // Builds the settings through ScopeSettingsVerus for this hardware type and stamps the
            // type on the result.
            ScopeSettingsVerus scopeSettingsVerus = new ScopeSettingsVerus();
            ScopeSettings scopeSettings = scopeSettingsVerus.CreateScopeSettings(m_scopeHardwareType, scopeType, pressureUnits, vacuumUnits, temperatureUnits);
            scopeSettings.ScopeHardwareType = m_scopeHardwareType;
            return scopeSettings;
        }

        #endregion Public Interface

        #region Events

        /// <summary>
        /// Will be invoked by the driver when waveform data is available.
        /// </summary>
        public event UpdateWaveformValues OnUpdateWaveformValues;

        /// <summary>
        /// Will be invoked by the driver when digital data is available.
        /// </summary>
        public event UpdateDigitalValues OnUpdateDigitalValues;

        /// <summary>
        /// Will be invoked by the driver when rpm data is available.
        /// </summary>
        public event UpdateRpmValues OnUpdateRpmValues;

        /// <summary>
        /// Will be invoked by the driver when ignition digital data is available.
        /// </summary>
        public event UpdateIgnitionDigitalValues OnUpdateIgnitionDigitalValues;

        /// <summary>
        /// Will be invoked by the driver when buffer values changes.
        /// </summary>
        public event UpdateBufferValues OnUpdateBufferValues;

        /// <summary>
        /// Will be invoked by the driver when the driver gets openned.
        /// </summary>
        public event OpenHardware OnOpenHardware;

        /// <summary>
        /// Will be invoked by the driver when the driver gets closed.
        /// </summary>
        public event CloseHardware OnCloseHardware;

        /// <summary>
        /// Will be invoked by the driver when recording starts.
        /// </summary>
        public event StartRecording OnStartRecording;

        /// <summary>
        /// Will be invoked by the driver when recording stops.
        /// </summary>
        public event StopRecording OnStopRecording;

        /// <summary>
        /// Will be invoked by the driver when playback starts.
        /// </summary>
        public event StartPlaying OnStartPlaying;

        /// <summary>
        /// Will be invoked by the driver when playback stops.
        /// </summary>
        public event StopPlaying OnStopPlaying;

        /// <summary>
        /// Will be invoked by the driver when the manual shapshot starts.
        /// </summary>
        public event StartManualSnapshot OnStartManualSnapshot;

        /// <summary>
        /// Will be invoked by the driver when the manual shapshot ends.
        /// </summary>
        public event EndManualSnapshot OnEndManualSnapshot;

        /// <summary>
        /// Will be invoked by the driver when the manual shapshot is aborted.
        /// </summary>
        public event AbortManualSnapshot OnAbortManualSnapshot;

        /// <summary>
        /// Will be invoked when manual threshold is requested to start
        /// </summary>
        public event StartManualThreshold OnStartManualThreshold;

        /// <summary>
        /// Will be invoked when manual threshold is requested to stop
        /// </summary>
        public event StopManualThreshold OnStopManualThreshold;

        /// <summary>
        /// Raised by SendThresholdData with the channel's current min and max while a manual
        /// threshold is running.
        /// </summary>
        public event ManualThresholdData OnManualThresholdData;

        /// <summary>
        /// Raised by CalibrateProbe after each calibration attempt, carrying the trace id and the
        /// outcome.
        /// </summary>
        public event ProbeCalibrationUpdate OnProbeCalibrationUpdate;

        /// <summary>
        /// Raised through SetProgressPercent with a zoom progress value.
        /// </summary>
        public event ZoomProgressPercent OnZoomProgressPercent;

        #endregion Events
        #region Properties


        /// <summary>
        /// Returns the version string for the driver.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return m_labScopeApi.FirmwareVersion;
            }
        }
        public string EZFirmwareVersion
        {
            get
            {
                return m_labScopeApi.EzScopeApi.FirmwareVersion;
            }
        }

        /// <summary>
        /// Gets the m4p fpga firmware version.
        /// </summary>
        public string M4pFPGAFirmwareVersion
        {
            get
            {
                return m_m4pFPGAFirmwareVersion;
            }
        }

        /// <summary>
        /// This drivers detection of hardware version method.
        /// </summary>
        public string HardwareVersion
        {
            get
            {
                // Comes from the EEPROM strings that LabScopeOn loads, so it is meaningful only
                // after the device has been powered on.
                return m_labScopeApi.Eeprom.EepromStrings.m_pcbRev;
            }
        }
        public double UpdateTimeSegment
        {
            get
            {
                // Fixed at 0.1; the setter ignores any assigned value.
                return .1;
            }
            set
            {
                // read only
            }

        }

        /// <summary>
        /// Offers the FPGA file only for M6 hardware, and only after a version check has filled
        /// peripheralReprogrammingFile; otherwise it returns null. forceDownloadOfAllFiles does not
        /// change the result.
        /// </summary>
        public ReadOnlyCollection<PeripheralReprogrammingFile> GetFilesToReprogram(bool forceDownloadOfAllFiles)
        {
            if (ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
            {
                List<PeripheralReprogrammingFile> list = new List<PeripheralReprogrammingFile>();
                if (peripheralReprogrammingFile != null)
                {
                    list.Add(peripheralReprogrammingFile);
                    return list.AsReadOnly();
                }
            }
            return null;
        }


        public PeripheralDeviceType DeviceType
        {
            get
            {
                // Maps the hardware type to a peripheral device type; any type other than M4, M5
                // or M6 stays Unknown.
                PeripheralDeviceType peripheralDeviceType = PeripheralDeviceType.Unknown;

                switch (ScopeHardwareType)
                {
                    case global::Dortatro.Scope.Common.Library.ScopeHardwareType.ScopeHardwareType_M4:
                        peripheralDeviceType = PeripheralDeviceType.DAQ_M4;
                        break;
                    case global::Dortatro.Scope.Common.Library.ScopeHardwareType.ScopeHardwareType_M5:
                        peripheralDeviceType = PeripheralDeviceType.DAQ_M5;
                        break;
                    case global::Dortatro.Scope.Common.Library.ScopeHardwareType.ScopeHardwareType_M6:
                        peripheralDeviceType = PeripheralDeviceType.DAQ_M6;
                        break;
                }

                return peripheralDeviceType;
            }
        }

        public PeripheralCategory PeripheralCategory
        {
            get
            {
                return PeripheralCategory.Scope;
            }
        }

        #endregion Properties
        #region IScopeModule and IScopeDataPlayback Interface

        /// <summary>
        /// Method used to handle Scope Setting Changes (IScopeModule)
        /// </summary>
        /// <param name="scopeBusiness">contains the business object</param>
        /// <param name="eventArgs">contains the ScopeSettingsChangeEventArge</param>
        public void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeBusiness, ScopeSettingsChangeEventArgs eventArgs)
        {
            // Applies new settings from the business layer. A null set is ignored, and a
            // validate-only request just builds a validation. A zoom change feeds the zoom buffer,
            // the settings and RPM multiplier are replaced, and a recording restarts its threads
            // only when the derived validation differs, so an unchanged hardware setup keeps
            // recording.
            if (eventArgs.NewScopeSettings == null)
            {
                return;
            }

            if (eventArgs.ValidateOnly == true)
            {
                ScopeSettingsValidation ssv = new ScopeSettingsValidation(eventArgs.NewScopeSettings); // validation only if flag set
                return;
            }

            ScopeSettingsValidation tempScopeSettingsValidation = new ScopeSettingsValidation(eventArgs.NewScopeSettings);

            if (eventArgs.NewScopeSettings.ZoomFactor.Value != eventArgs.PreviousScopeSettings.ZoomFactor.Value)
            {
                // A zoom buffer is created only when not recording; one that already exists also
                // gets the new zoom factor while recording.
                if (IsRecording() == false && m_bufferedDataList == null)
                {
                    m_bufferedDataList = new LSPIWaveformBufferList(this);
                }
                if (m_bufferedDataList != null)
                {
                    m_bufferedDataList.ZoomFactor = eventArgs.NewScopeSettings.ZoomFactor;
                }
            }

            m_scopeSettings = eventArgs.NewScopeSettings;

            // RPM readings are RPM counted for each cylinder, so divid by number of cylinders to account for
            // scopes that trigger once per cycle.  At this time the Ignition scope always triggers off cylinder one
            m_rpmMultiplier = this.CalculateRpmMultiplier(m_scopeSettings.Ignition.IgnitionType, m_scopeSettings.Ignition.RPMFactor, m_scopeSettings.Ignition.NumberOneTrigger, m_scopeSettings.Ignition.NumberOfCylinders);

            // The threads are stopped before the validation is swapped, because SignalSweepStart
            // and both threads read it; restarting them sends the new configuration to the device.
            if (m_scopeSettingsValidation == null || m_scopeSettingsValidation.Equals(tempScopeSettingsValidation) == false)
            {
                bool isRecording = IsRecording();
                if (isRecording == true)
                {
                    StopThreads();
                }
                m_scopeSettingsValidation = tempScopeSettingsValidation;
                if (isRecording == true)
                {
                    StartThreads();
                }
            }
        }

        public void SetProgressPercent(int percent)
        {
            // Raises OnZoomProgressPercent with the given percent when a listener exists.
            OnZoomProgressPercent?.Invoke(percent);
        }

        /// <summary>
        /// Method used to handle scope activation (IScopeModule)
        /// </summary>
        /// <param name="isActivated">if this is the active activation</param>
        public void ScopeController_OnActivationStatusChange(bool isActivated)
        {
        }

        /// <summary>
        /// The current buffer position.  Will be queried when recording is
        /// stopped to save correctly the current location within the buffer.
        /// Also used in when playing back recorded data.  Set methods allows
        /// caller to internally provide seeking type position changes.
        /// </summary>
        public BufferPosition BufferPosition
        {
            get
            {
                // While a zoom buffer exists, its position takes precedence over the hardware
                // position.
                BufferPosition bufferPosition = new BufferPosition(0);
                if (m_bufferedDataList != null)
                {
                    bufferPosition.Value = m_bufferedDataList.BufferPosition;
                }
                else
                {
                    bufferPosition.Value = m_bufferPosition;
                }
                return bufferPosition;
            }
            set
            {
                // Accepts positions from 0 to size - 1, or 0 for an empty buffer: with a size of
                // 500, 499 is accepted and 500 throws. The value also goes to the zoom buffer when
                // one exists.
                if ((value.Value >= 0 && value.Value < m_bufferSize) || (value.Value == 0 && m_bufferSize == 0))
                {
                    if (m_bufferedDataList != null)
                    {
                        m_bufferedDataList.BufferPosition = value.Value;
                    }
                    m_bufferPosition = value.Value;
                }
                else
                {
                    throw new Exception("Invalid buffer position. Must be between 0 and " + m_bufferSize.ToString() +  ".");
                }
            }
        }

        /// <summary>
        /// The size of the currently recorded data buffer.
        /// </summary>
        public BufferPosition BufferSize
        {
            get
            {
                BufferPosition bufferSize = new BufferPosition(0);
                if (m_bufferedDataList != null)
                {
                    bufferSize.Value = m_bufferedDataList.BufferSize;
                }
                else
                {
                    bufferSize.Value = m_bufferSize;
                }
                return bufferSize;
            }
        }

        /// <summary>
        /// The size of the frame that will be used to playback data.
        /// </summary>
        public BufferPosition FrameSize
        {
            get
            {
                return new BufferPosition(m_frameSize);
            }
            set
            {
                m_frameSize = value.Value;
            }
        }

        /// <summary>
        /// Will return the hardware type of the scope equipment
        /// </summary>
        public ScopeHardwareType ScopeHardwareType
        {
            get
            {
                return m_scopeHardwareType;
            }
        }

        public WaveformBufferList WaveformBufferList
        {
            set
            {
                // Builds the zoom buffer from the supplied list only when none exists; later
                // assignments are ignored while one remains. The ignition flag comes from the
                // current validation, which must already exist.
                if (m_bufferedDataList == null)
                {
                    m_bufferedDataList = new LSPIWaveformBufferList(value, m_scopeSettingsValidation.IsIgnitionSweep);
                    if (m_bufferedDataList != null)
                    {
                        m_bufferedDataList.ZoomFactor = m_scopeSettings.ZoomFactor;
                    }
                }
            }
        }

        /// <summary>
        /// Will get the waveforms displayed based on the requested readType.
        /// </summary>
        /// <param name="readType">RecordedData, MaxBuffer..  Max buffer is default.
        /// RecordData will still be scaled based on the PC's Display screen resolution.</param>
        /// <returns></returns>
        public WaveformList GetWaveforms(GetWaveformReadType readType)
        {
            // Reads one frame at the current position, from ignition or normal data depending on
            // the validation, and marks any returned list as trigger found. readType does not
            // change the result.
            WaveformList waveforms = null;
            if (m_scopeSettingsValidation.IsIgnitionSweep)
            {
                waveforms = GetIgnitionWaveforms(m_bufferPosition);
            }
            else
            {
                waveforms = GetWaveforms(m_bufferPosition);
            }
            if (waveforms != null)
            {
                waveforms.DisplayTriggerFound = true;
            }

            return waveforms;
        }

        #endregion IScopeModule and IScopeDataPlayback Interface
        #region PeripheralManager Interface

        /// <summary>
        /// The Perpheral Reprogramming Status Event for OBD
        /// </summary>
        public event PeripheralReprogrammingStatusEvent OnReprogrammingStatusEvent3;

        /// <summary>
        /// The Peripheral Reprogramming Request Event for OBD
        /// </summary>
        public event PeripheralReprogrammingRequestEvent OnPeripheralReprogrammingRequestEvent3;

        /// <summary>
        /// Event that informs the caller of communication error
        /// </summary>
        public event EventHandler<PeripheralCommunicationEventArgs> PeripheralCommState;

        #endregion PeripheralManager Interface
        #region ScopeDriverMultimeterApi Interface

        /// <summary>
        /// Method sends Threadhold data to UI
        /// </summary>
        /// <param name="traceId">the tracer id</param>
        public void SendThresholdData(TraceId traceId)
        {
            // When a listener exists, it reads the channel's min and max, sends them as the two
            // threshold values, and clears the device min/max so the next report covers only new
            // samples. The thread is then told it may ask for another update.
            ushort[] countArray = new ushort[3];
            float[] valueArray = new float[3];

            if (OnManualThresholdData != null)
            {
                ThresholdValue thresholdValue1 = new ThresholdValue(0);
                ThresholdValue thresholdValue2 = new ThresholdValue(5);
                float chanMin;
                float chanMax;
                GetThresholdValues(traceId, out chanMin, out chanMax);
                thresholdValue1.Value = chanMin;
                thresholdValue2.Value = chanMax;
                ManualThresholdEventArgs manualThresholdEventArgs = new ManualThresholdEventArgs(thresholdValue1, thresholdValue2);
                OnManualThresholdData(this, manualThresholdEventArgs);
                this.ResetThresholdDigitalMinMaxValues();
            }

            if (m_manualThresholdThread != null)
            {
                m_manualThresholdThread.ReadyForUpdate();
            }
        }

        /// <summary>
        /// Method used to get the channel raw values and convert to usable voltage
        /// </summary>
        /// <param name="traceId">the tracer id</param>
        /// <param name="chan_Min">Minimum counted raw value converted</param>
        /// <param name="chan_Max">Maximum counted raw value converted</param>
        public void GetThresholdValues(TraceId traceId, out float chan_Min, out float chan_Max)
        {
            // Both outputs stay NaN unless Get_Averages succeeds. On success the channel's min and
            // max counts are picked by 0-based index and converted; no-data or dead-ADC results
            // report lost communication.
            chan_Min = Single.NaN;
            chan_Max = Single.NaN;

            LabScopeApi.Done_Flag retVal = LabScopeApi.Get_Averages(out m_getAveragesReturns);
            if (retVal == LabScopeApi.Done_Flag.Success)
            {
                int indexTraceId = traceId.Value - 1;
                switch (indexTraceId)
                {
                    case 0:
                        chan_Min = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan1_Min);
                        chan_Max = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan1_Max);
                        break;
                    case 1:
                        chan_Min = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan2_Min);
                        chan_Max = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan2_Max);
                        break;
                    case 2:
                        chan_Min = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan3_Min);
                        chan_Max = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan3_Max);
                        break;
                    case 3:
                        chan_Min = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan4_Min);
                        chan_Max = Convert_CountsToVoltage(indexTraceId, m_getAveragesReturns.chan4_Max);
                        break;
                }

                this.CallbackPeripheralCommunication(true);
            }
            else
            {
                if ((retVal == LabScopeApi.Done_Flag.Err_NoData) || (retVal == LabScopeApi.Done_Flag.Err_Adc_Dead))
                {
                    this.CallbackPeripheralCommunication(false);
                }
            }
        }

        /// <summary>
        /// Method used to reset Threhold Counts
        /// </summary>
        public void ResetThresholdDigitalMinMaxValues()
        {
            // Resets only the device min/max pairs, using the same fill pattern as
            // ResetDigitalMinMaxValues, whatever the recording state.
            ushort[] min_max_counts = new ushort[4 * 2];
            for (int i = 0; i < min_max_counts.Length; i++)
            {
                min_max_counts[i++] = 0xFFFF;
                min_max_counts[i] = 0x0;
            }
            LabScopeApi.Reset_MinMax(min_max_counts);
        }

        public bool Download()
        {
            // On M6 hardware it starts M6DownloadFPGA on a task and returns true at once, and
            // progress and completion arrive through events. Other types return false.
            bool m6Download = false;
            if (ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
            {
                Task downloadTask = Task.Factory.StartNew(() =>
                {
                    M6DownloadFPGA();
                });
                m6Download = true;
            }
            return m6Download;
        }

        public void DownloadAbort()
        {
        }
        #endregion ScopeDriverMultimeterApi Interface

        #region ScopeData Processing

        /// <summary>
        /// Contains the maximum buffer size.
        /// </summary>
        protected uint MaxBufferSize
        {
            get
            {
                return m_maxBufferSize;
            }
        }

        /// <summary>
        /// Contains method to retrieve waveforms.
        /// </summary>
        /// <param name="bufferPosition">Contains the position on the buffer.</param>
        /// <returns>A WaveformList</returns>
        protected WaveformList GetWaveforms(uint bufferPosition)
        {
            // Without a zoom buffer, reads each enabled trace from the device buffer at
            // bufferPosition in chunks no larger than m_frameSize, converts the counts and reports
            // the buffer state. A failed chunk empties the list and resets size and position to 0.
            // With a zoom buffer, the frame comes from it instead.
            WaveformList waveforms = null;

            if (m_bufferedDataList == null)
            {

                waveforms = new WaveformList();

                int index = 0;
                // The frame length comes from the zoom factor applied to the frame size and the
                // buffer size.
                uint size = (m_scopeSettings.ZoomFactor.ZoomFrameSize(new BufferPosition(m_frameSize), new BufferPosition(m_bufferSize))).Value;
                bool add = true;

                foreach (Trace trace in m_scopeSettings.Traces)
                {
                    if (trace.Enabled.Value == true)
                    {
                        uint sizeLocal = (uint)size;
                        // The read is clipped to the data that remains: at position 400 in a
                        // 500-point buffer, a 200-point frame reads 100 points.
                        if ((m_bufferPosition + sizeLocal) > m_bufferSize)
                        {
                            sizeLocal = m_bufferSize - m_bufferPosition;
                        }

                        Waveform waveform = new Waveform();

                        waveform.Points = new float[(int)sizeLocal];
                        if (waveform.Points == null)
                        {
                            continue;
                        }

                        uint x = 0;

                        while (x < sizeLocal)
                        {
                            // Each chunk reads at bufferPosition + x; with a 500-point frame size
                            // and 1200 points the reads are 500, 500 and 200.
                            uint subSize = (uint)Math.Min(m_frameSize, (sizeLocal - x));

                            index = trace.Id.Value - 1;

                            ushort[] data = GetPoints(m_lsaChannels[index], bufferPosition + x, subSize);
                            if (data != null)
                            {
                                float[] convertedData = ConvertLabScopeChannelData(index, data);
                                Array.Copy(convertedData, 0, waveform.Points, x, convertedData.Length);
                                x += (uint)convertedData.Length;
                            }
                            else
                            {
                                add = false;
                                break;
                            }
                        }

                        if (add == true)
                        {
                            waveform.TraceId = new TraceId(trace.Id);
                            // Points per sweep records the full frame length even when the read
                            // was clipped.
                            waveform.NumberPointsPerSweep = new BufferPosition((uint)(size));
                            waveform.IndexOfPartialWaveform = new BufferPosition((uint)m_adcNumberSamplesReturned);
                            waveform.Precision = m_scopeSettingsValidation.ChannelPrecisions[index];
                            waveforms.Add(waveform);
                        }
                        else
                        {
                            // A null chunk means the data is gone: every trace is dropped and size
                            // and position reset.
                            waveforms.Clear();
                            m_bufferSize = 0;
                            bufferPosition = 0;
                            break;
                        }
                    }
                }
                // The position is stored, and listeners get the buffer state with the size used
                // for both size and maximum.
                m_bufferPosition = bufferPosition;
                CallbackUpdateBufferValues(m_bufferSize, m_bufferSize, m_bufferPosition);
            }
            else
            {
                waveforms = m_bufferedDataList.GetWaveform();
                CallbackUpdateBufferValues(m_bufferedDataList.BufferSize, m_bufferedDataList.BufferSize, m_bufferedDataList.BufferPosition);
            }

            return waveforms;
        }

        /// <summary>
        /// Contains method to retrieve the ignition waveforms.
        /// </summary>
        /// <param name="bufferPosition">Contains the position on the buffer.</param> 
        /// <returns>A WaveformList</returns>
        protected WaveformList GetIgnitionWaveforms(uint bufferPosition)
        {
            // Builds one waveform per channel in the validation's channel map, filling m_frameSize
            // points with one equal slice per cylinder. Example: a 2000-point frame with 4
            // cylinders reads four 500-point slices in order. A missing slice stops that channel's
            // reads and leaves its remaining points at 0.
            WaveformList waveforms = null;

            if (m_bufferedDataList == null)
            {
                waveforms = new WaveformList();
                if (waveforms != null)
                {
                    waveforms.IsIgnitionWaveform = true;
                    {
                        foreach (int chanIndex in m_scopeSettingsValidation.ChannelIndexToTraceId.Keys)
                        {
                            Trace trace = m_scopeSettings.Traces[new TraceId(m_scopeSettingsValidation.ChannelIndexToTraceId[chanIndex])];

                            Waveform waveform = new Waveform();
                            waveform.Points = new float[(int)m_frameSize];
                            if (waveform.Points != null)
                            {
                                uint x = 0;
                                uint subSize = m_frameSize / (ushort)m_scopeSettingsValidation.Num_Cylinders;
                                for (int cyl = 1; cyl <= (ushort)m_scopeSettingsValidation.Num_Cylinders; cyl++)
                                {
                                    ushort[] data = GetPointsIgnition(m_lsaChannels[chanIndex], bufferPosition, subSize, (LabScopeApi.Cylinder)cyl);
                                    if (data == null)
                                    {
                                        break;
                                    }
                                    float[] convertedData = ConvertLabScopeChannelData(chanIndex, data);
                                    Array.Copy(convertedData, 0, waveform.Points, x, convertedData.Length);
                                    x += (uint)convertedData.Length;
                                }
                                waveform.TraceId = new TraceId(trace.Id);
                                waveform.NumberPointsPerSweep = new BufferPosition((uint)waveform.Points.Length);
                                waveform.IndexOfPartialWaveform = new BufferPosition((uint)m_adcNumberSamplesReturned);
                                waveform.Precision = m_scopeSettingsValidation.ChannelPrecisions[chanIndex];
                                waveforms.Add(waveform);
                            }
                        }
                    }
                }
                CallbackUpdateBufferValues(m_bufferSize, m_bufferSize, m_bufferPosition);
            }
            else
            {
                waveforms = m_bufferedDataList.GetWaveform();
                CallbackUpdateBufferValues(m_bufferedDataList.BufferSize, m_bufferedDataList.BufferSize, m_bufferedDataList.BufferPosition);
            }

            return waveforms;
        }

        /// <summary>
        /// Contains method to retrieve points.
        /// </summary>
        /// <param name="channel">Contains the channel used.</param>
        /// <param name="bufferPosition">Contains the position on the buffer.</param> 
        /// <param name="size">Contains the buffer size.</param>
        /// <returns>A ushort Array containing the points.</returns>
        protected ushort[] GetPoints(LabScopeApi.Channel channel, uint bufferPosition, uint size)
        {
            // Addresses buffered data by the oldest waveform id from the last Adc_Stop plus the
            // buffer position. No-data and dead-ADC results return null and report lost
            // communication; any other failure throws.
            ushort[] data = null;
            LabScopeApi.WaveformGetArguments waveformGetArgs = new LabScopeApi.WaveformGetArguments();
            LabScopeApi.WaveformReadyReturns waveformReadyReturns = new LabScopeApi.WaveformReadyReturns();

            waveformGetArgs.wid = m_adcStopReturns.oldest_wid + bufferPosition;
            waveformGetArgs.arg1_dataCount = (ushort)size;
            waveformGetArgs.arg2_channel = channel;

            LabScopeApi.Done_Flag retVal = m_labScopeApi.Waveform_get(waveformGetArgs, out waveformReadyReturns);
            switch (retVal)
            {
                case LabScopeApi.Done_Flag.Success:
                    data = waveformReadyReturns.data;
                    CallbackPeripheralCommunication(true);
                    break;
                case LabScopeApi.Done_Flag.Err_Adc_Dead:
                case LabScopeApi.Done_Flag.Err_NoData:
                    CallbackPeripheralCommunication(false);
                    break;
                default:
                    throw new Exception("Waveform_get Failed");
            }

            return data;
        }

        /// <summary>
        /// Contains method to retrieve ignition points.
        /// </summary>
        /// <param name="channel">Contains the channel used.</param>
        /// <param name="bufferPosition">Contains the position on the buffer.</param> 
        /// <param name="size">Contains the buffer size.</param>
        /// <returns>A ushort Array containing the points.</returns>
        protected ushort[] GetPointsIgnition(LabScopeApi.Channel channel, uint bufferPosition, uint size, LabScopeApi.Cylinder cylinder)
        {
            // Uses the same addressing as GetPoints for one cylinder. No-data returns null and any
            // other failure throws; this path does not report communication state.
            LabScopeApi.IgnitionWaveformGetArguments igntionWaveformGetArgs = new LabScopeApi.IgnitionWaveformGetArguments();

            igntionWaveformGetArgs.wid = m_adcStopReturns.oldest_wid + bufferPosition;
            igntionWaveformGetArgs.arg2_channel = channel;
            igntionWaveformGetArgs.arg3_cylinder = cylinder;
            ushort[] data;

            LabScopeApi.Done_Flag retVal = m_labScopeApi.KvCylForm_Get(igntionWaveformGetArgs, out data);

            if (retVal != LabScopeApi.Done_Flag.Success)
            {
                if (retVal == LabScopeApi.Done_Flag.Err_NoData)
                {
                    data = null;
                }
                else
                {
                    throw new Exception("Waveform_get Failed");
                }
            }
            return data;
        }

        /// <summary>
        /// Method to UpdateBufferValues
        /// </summary>
        /// <param name="bufferSize">is ushort and contains the bufferSize</param>
        /// <param name="bufferMaxSize">is ushort and contains the bufferMaxSize</param>
        /// <param name="bufferPosition">is ushort and contains the bufferPosition</param>
        public void CallbackUpdateBufferValues(uint bufferSize, uint bufferMaxSize, uint bufferPosition)
        {
            // Wraps the three counts in BufferPosition objects and raises OnUpdateBufferValues
            // when a listener exists.
            if (OnUpdateBufferValues != null)
            {
                BufferPosition bufferSize_Local = new BufferPosition(bufferSize);
                BufferPosition bufferMaxSize_Local = new BufferPosition(bufferMaxSize);
                BufferPosition bufferPosition_Local = new BufferPosition(bufferPosition);
                UpdateBufferValuesEventArgs eventArgs_Local = new UpdateBufferValuesEventArgs(bufferSize_Local, bufferMaxSize_Local, bufferPosition_Local);

                if (bufferSize_Local != null && bufferMaxSize_Local != null && bufferPosition_Local != null && eventArgs_Local != null)
                {
                    OnUpdateBufferValues(this, eventArgs_Local);
                }
            }
        }

        public void CallbackPeripheralCommunication(bool commOK)
        {
            // Raises PeripheralCommState only when the state changes and a listener exists.
            // Without a listener the stored state is left unchanged, so the first change after
            // subscribing is still reported. Any hardware type other than M5 or M6 reports as
            // DAQ_M4.
            if (PeripheralCommState != null)
            {
                if (m_communicationStatusOK != commOK)
                {
                    m_communicationStatusOK = commOK;
                    PeripheralDeviceType peripheralType = PeripheralDeviceType.DAQ_M4;
                    if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5)
                    {
                        peripheralType = PeripheralDeviceType.DAQ_M5;
                    }
                    else if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
                    {
                        peripheralType = PeripheralDeviceType.DAQ_M6;
                    }
                    PeripheralCommunicationState communicationState = commOK ? PeripheralCommunicationState.Communication_Ok : PeripheralCommunicationState.Communication_Lost;
                    PeripheralCommState(this, new PeripheralCommunicationEventArgs(m_scopeDeviceName, peripheralType, communicationState, default(PeripheralConnectionType)));
                }
            }
        }

        /// <summary>
        /// Method to convert percentage value to seconds
        /// </summary>
        /// <param name="percentAfter">is an integer value</param>
        /// <returns>returns value of type float</returns>
        protected float ConvertPercentAfterToSeconds(int percentAfter)
        {
            // Turns the percent of the maximum buffer into a sample count and then into seconds
            // through sweep time per sweep resolution. Example: 50 percent of 131072 is 65536
            // samples, and a 1 s sweep of 500 points makes that 131.072 s. The first product is
            // integer arithmetic, so fractions of a sample are dropped; without settings or a
            // sweep the result is 0.
            float retVal = 0;

            if (m_scopeSettings != null && m_scopeSettings.Sweep != null)
            {
                retVal = (float)((percentAfter * (long)m_maxBufferSize / 100) * m_scopeSettings.Sweep.Seconds / m_adcStartReturns.sweep_res);
            }

            return retVal;
        }

        protected bool M6PerformFpgaDownloadIfNeeded()
        {
            // Runs on M6 hardware until a check finds nothing to do. When both versions are known
            // and differ, it marks a download as needed, reports communication OK, waits 1 s,
            // raises the reprogramming request and returns true. If either version is unknown, no
            // download is requested and later calls skip the check.
            bool ret = false;

            if ((ScopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6) && (m6FpgaDownloadState != M6FPGADownloadState.NoDownloadNeeded))
            {
                this.peripheralReprogrammingFile = M6GetFPGAVersions();
                if ((string.IsNullOrEmpty(this.peripheralReprogrammingFile.FileVersion) == false) &&
                    (string.IsNullOrEmpty(this.peripheralReprogrammingFile.RunningVersion) == false) &&
                    (this.peripheralReprogrammingFile.FileVersion != this.peripheralReprogrammingFile.RunningVersion))
                {
                    m6FpgaDownloadState = M6FPGADownloadState.DownloadNeeded;
                    this.CallbackPeripheralCommunication(true);
                    Thread.Sleep(1000);
                    if (OnPeripheralReprogrammingRequestEvent3 != null)
                    {
                        PeripheralReprogrammingRequestEventArgs eventArgs = new PeripheralReprogrammingRequestEventArgs(DownloadOption.Required);
                        OnPeripheralReprogrammingRequestEvent3(this, eventArgs);
                    }
                    ret = true;
                }
                else
                {
                    m6FpgaDownloadState = M6FPGADownloadState.NoDownloadNeeded;
                }
            }

            return ret;
        }
        protected PeripheralReprogrammingFile M6GetFPGAVersions()
        {
            // Reads the FPGA file version and the version running on the scope; a nonzero status
            // leaves that version empty. Major is written in decimal and Minor as two hex digits,
            // so 1.10 becomes 1.0A. The running version is also kept for M4pFPGAFirmwareVersion.
            string fpgaFileVersion = string.Empty;
            System.Version fpgaFileVersionDetail;
            if (M4pFPGADownload.GetFpgaFileVersionNumber(out fpgaFileVersionDetail) == 0)
            {
                fpgaFileVersion = String.Format("{0}", fpgaFileVersionDetail.Major) + "." + String.Format("{0:X2}", fpgaFileVersionDetail.Minor);
            }
            string fpgaScopeVersion = string.Empty;
            System.Version fpgaScopeVersionDetail;
            if (M4pFPGADownload.GetScopeFpgaVersionNumber(out fpgaScopeVersionDetail) == 0)
            {
                fpgaScopeVersion = String.Format("{0}", fpgaScopeVersionDetail.Major) + "." + String.Format("{0:X2}", fpgaScopeVersionDetail.Minor);
            }
            m_m4pFPGAFirmwareVersion = fpgaScopeVersion;

            int fpgaFileSize = (int)M4pFPGADownload.GetFpgaFileSize();

            return new PeripheralReprogrammingFile(Resources.FpgaDownloadFirmware, fpgaFileVersion, fpgaScopeVersion, fpgaFileSize);
        }
        protected void M6DownloadFPGA()
        {
            // Stops recording and powers the scope off, runs the download on a task, and reports
            // progress by elapsed time rather than by the task: one percent every 300 ms (30 s *
            // 1000 / 100), stopping early once the task finishes. It then waits up to 30 s more,
            // and only a completed task returning 0 counts as success.
            int percentComplete = 0;
            int percentIncrement = 1;
            bool wasRecording = IsRecording();
            if (wasRecording)
            {
                StopRecording();
                LabScopeOff(true);
            }
            if (OnReprogrammingStatusEvent3 != null)
            {
                OnReprogrammingStatusEvent3(this, new PeripheralReprogrammingStatusEventArgs(peripheralReprogrammingFile, ReprogrammingOperation.Download, 0, 0));
            }

            Task<int> downloadTask = Task<int>.Factory.StartNew(() =>
            {
                return M4pFPGADownload.Download();
            });

            const int maximumDownloadTimeInSeconds = 30;

            int sleepTime = maximumDownloadTimeInSeconds * 1000 / (100 * percentIncrement);
            while (percentComplete < 100)
            {
                if (downloadTask.IsCompleted == true)
                {
                    break;
                }
                percentComplete += percentIncrement;
                if (OnReprogrammingStatusEvent3 != null)
                {
                    OnReprogrammingStatusEvent3(this, new PeripheralReprogrammingStatusEventArgs(peripheralReprogrammingFile, ReprogrammingOperation.Download, percentComplete, percentComplete));
                }
                Thread.Sleep(sleepTime);
            }
            // Starts nonzero, so a task that has not finished reads as a failure.
            int status = 1000000;
            downloadTask.Wait(maximumDownloadTimeInSeconds * 1000);
            if (downloadTask.IsCompleted == true)
            {
                status = downloadTask.Result;
            }

            if (status == 0)
            {
                m6FpgaDownloadState = M6FPGADownloadState.NoDownloadNeeded;
                if (OnReprogrammingStatusEvent3 != null)
                {
                    OnReprogrammingStatusEvent3(this, new PeripheralReprogrammingStatusEventArgs(PeripheralReprogrammingState.Done));
                }
                // After a successful download the versions are read again, so GetFilesToReprogram
                // and M4pFPGAFirmwareVersion reflect the new running version.
                peripheralReprogrammingFile = M6GetFPGAVersions();
                if (DownloadCompleted != null)
                {
                    DownloadCompleted(this, EventArgs.Empty);
                }
            }
            else
            {
                if (OnReprogrammingStatusEvent3 != null)
                {
                    OnReprogrammingStatusEvent3(this, new PeripheralReprogrammingStatusEventArgs(PeripheralReprogrammingState.Error));
                }
            }

            if (wasRecording)
            {
                LabScopeOn();
                StartRecording();
            }
        }
        public LabScopeApi LabScopeApi
        {
            // Replacing the API object changes the device used by every method in this class; the
            // constructor creates the default instance.
            get { return m_labScopeApi; }
            set { m_labScopeApi = value; }
        }

        #endregion ScopeData Processing

        #region Scope Multimeter Functions

        public event EventHandler DownloadCompleted;

        /// <summary>
        /// Method used to start the Multimeter for scope operations.
        /// </summary>
        private void MultimeterStart()
        {
            // Sets the calibration from the EEPROM ohms table for the current red multimeter
            // scale, then initialises and starts the multimeter with the leads connected and the
            // diode/continuity probe type.
            this.Initialize();
            this.m_labScopeApi.DmmInitRegisters();
            this.m_labScopeApi.DmmStart();
            this.m_labScopeApi.DmmLeadsConnect(true);

            LabScopeApi.DriverChannelProbeType driverChannelProbeType = LabScopeApi.DriverChannelProbeType.DriverMultimeterProbeTypeDiodeContinuity;

            this.m_labScopeApi.DmmSetScaleProbe(m_scopeSettingsValidation.ScaleRedDmmOhms, driverChannelProbeType, Cpld.ScopeCoupling.Dc, 5);
        }
        /// <summary>
        /// Method used to Initialize the Multimeter
        /// </summary>
        private void Initialize()
        {
            // Resets min/max and the railed flags, loads the factory offset, multiplier and
            // divisor for the red multimeter scale, and starts an empty ohms averaging queue.
            this.MultimeterResetDigitalMinMaxValues();

            this.m_fullScaleVolts = 400.0f;
            this.m_maxScaleRange = 400;
            this.m_calibrationOffset = this.GetFactoryCalibratedOffset(this.m_scopeSettingsValidation.ScaleRedDmmOhms);
            this.m_calibrationMultiplier = this.GetFactoryCalibratedMultiplier(this.m_scopeSettingsValidation.ScaleRedDmmOhms);
            this.m_calibrationDivsor = this.GetFactoryCalibratedDivisor(this.m_scopeSettingsValidation.ScaleRedDmmOhms);
            m_ohmsAveragingQueue = new Queue<float>();

            // Full scale is first set to 400 above and is then replaced here by channel 0's
            // full-scale volts from the validation.
            this.m_fullScaleVolts = this.m_scopeSettingsValidation.FullScaleVolts[0];
        }

        /// <summary>
        /// Method used to stop the Multimeter for scope operations.
        /// </summary>
        private void MultimeterStop()
        {
            this.m_labScopeApi.DmmLeadsConnect(false);
            this.m_labScopeApi.DmmStop();
        }

        /// <summary>
        /// Method used to get the calibrated offset
        /// </summary>
        /// <param name="scale">the scale to be used</param>
        /// <returns>the calculated Offset</returns>
        private long GetFactoryCalibratedOffset(Cpld.DmmScale scale)
        {
            // Looks up the EEPROM entry for the scale; any exception during the lookup is logged
            // and gives an offset of 0.
            long offset = 0;

            try
            {
                offset = m_eepromCalibrationList[scale].Offset;
            }
            catch (Exception exception)
            {
                Logging.Error("Error Message: ", exception);
                offset = 0;
            }

            return offset;
        }

        /// <summary>
        /// Method used to get the calibrated multiplier
        /// </summary>
        /// <param name="scale">the scale to be used</param>
        /// <returns>the calculated multiplier</returns>
        private long GetFactoryCalibratedMultiplier(Cpld.DmmScale scale)
        {
            // The same lookup for the multiplier, falling back to 1 when it fails.
            long multiplier = 1;
            try
            {
                multiplier = m_eepromCalibrationList[scale].Multiplier;
            }
            catch (Exception exception)
            {
                Logging.Error("Error Message: ", exception);
                multiplier = 1;
            }

            return multiplier;
        }

        /// <summary>
        /// Method used to get the calibrated divisor
        /// </summary>
        /// <param name="scale">the scale to be used</param>
        /// <returns>the calculated divisor</returns>
        private long GetFactoryCalibratedDivisor(Cpld.DmmScale scale)
        {
            // The same lookup for the divisor, falling back to 1; CalibrateReading returns raw
            // values whenever the divisor is 0.
            long divisor = 1;
            try
            {
                divisor = m_eepromCalibrationList[scale].Divisor;
            }
            catch (Exception exception)
            {
                Logging.Error("Error Message: ", exception);
                divisor = 1;
            }

            return divisor;
        }

        /// <summary>
        /// Method used to read the Eeporm for its calibration values
        /// </summary>
        /// <param name="eeprom">used to the the eeporm object</param>
        private void ReadEepromCalibrations(Eeprom eeprom)
        {
            // Replaces the list with five entries, one for each ohms scale from 400 to 4M, built
            // from the EEPROM object. LabScopeOn calls this after the calibration bytes are
            // loaded.
            m_eepromCalibrationList = new OhmsCalibrationList();

            m_eepromCalibrationList.Add(new OhmsCalibration(eeprom, Cpld.DmmScale.Ohms400));

            m_eepromCalibrationList.Add(new OhmsCalibration(eeprom, Cpld.DmmScale.Ohms4K));

            m_eepromCalibrationList.Add(new OhmsCalibration(eeprom, Cpld.DmmScale.Ohms40K));

            m_eepromCalibrationList.Add(new OhmsCalibration(eeprom, Cpld.DmmScale.Ohms400K));

            m_eepromCalibrationList.Add(new OhmsCalibration(eeprom, Cpld.DmmScale.Ohms4M));
        }

        /// <summary>
        /// Method to reset the min max analong values
        /// </summary>
        private void MultimeterResetDigitalMinMaxValues()
        {
            // The extreme start values let the first reading set both min and max.
            m_minDmmValue = long.MaxValue;
            m_maxDmmValue = long.MinValue;
            m_lowRailed = false;
            m_highRailed = false;
        }

        /// <summary>
        /// Method used to complete Analog Counts and Conversion calculations
        /// </summary>
        /// <returns>the calculated digital value exported into a DigitalUpdateEventArgs class</returns>
        private DigitalUpdateEventArgs DMMOhmsDiodeDigitalValuesRun()
        {
            // Averages four readings, converts min and max through the factory calibration, and
            // clamps the value, min and max at 0, so a low-railed minimum of negative infinity
            // shows as 0. The precision comes from the full-scale value; 400 gives 1.
            long averagedValue = 0;

            float dpValue = 0;
            float minValue = 0;
            float maxValue = 0;
            DigitalUpdateEventArgs digitalUpdateEventArgs = new DigitalUpdateEventArgs();
            digitalUpdateEventArgs.DigitalValueList = new DigitalValueList();

            averagedValue = AverageReadings();

            ApplyConversionsAndCalibrations(averagedValue, out dpValue, out minValue, out maxValue);

            dpValue = Math.Max(0.0f, dpValue);
            minValue = Math.Max(0.0f, minValue);
            maxValue = Math.Max(0.0f, maxValue);

            DigitalValue digitalValue = new DigitalValue(new TraceId(1), dpValue, minValue, maxValue, (float)m_fullScaleVolts, float.NegativeInfinity, GetOhmsPrecision((int)m_fullScaleVolts));
            digitalUpdateEventArgs.DigitalValueList.Add(digitalValue);

            return digitalUpdateEventArgs;
        }

        /// <summary>
        /// Method used to average multimeter reading.
        /// </summary>
        /// <returns>retuns an averaged value</returns>
        private long AverageReadings()
        {
            // Takes four readings. Each one updates the railed flags and, unless it equals
            // DO_NOT_DISPLAY_DATAPOINT, the running sum and the min/max. Example: 100, 90001, 110
            // and 120 give 330 / 3 = 110. If all four are skipped the result is 0, and the long
            // division truncates.
            long readingSum = 0;
            long numberOfReadings = 0;
            long rawReading = 0;

            for (int i = 0; i < 4; i++)
            {
                m_labScopeApi.DmmGetReading(out rawReading, false);

                if (IsHigh(rawReading))
                {
                    m_highRailed = true;
                }
                else if (IsLow(rawReading))
                {
                    m_lowRailed = true;
                }

                if (rawReading != DO_NOT_DISPLAY_DATAPOINT)
                {
                    readingSum += rawReading;
                    numberOfReadings++;

                    m_minDmmValue = Math.Min(m_minDmmValue, rawReading);
                    m_maxDmmValue = Math.Max(m_maxDmmValue, rawReading);
                }
            }

            if (numberOfReadings > 0)
            {
                return readingSum / numberOfReadings;
            }

            return 0;
        }

        /// <summary>
        /// Method used to check if a reading is railed high
        /// </summary>
        /// <param name="value">the reading to check</param>
        /// <returns>a bool true is the value is railed high </returns>
        private bool IsHigh(long value)
        {
            // A reading counts as high-railed from 49519 upward.
            const long LOWER_RAILED_VALUE_LIMIT_INCLUSIVE = 49519;
            const long UPPER_RAILED_VALUE_LIMIT_INCLUSIVE = 50481;

            if (value >= (LOWER_RAILED_VALUE_LIMIT_INCLUSIVE - 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method used to check if a reading is railed low
        /// </summary>
        /// <param name="value">the reading to check</param>
        /// <returns>a bool true is the value is railed low </returns>
        private bool IsLow(long value)
        {
            // The low-railed test mirrors it: -49519 and below.
            const long LOWER_RAILED_VALUE_LIMIT_INCLUSIVE = 49519;
            const long UPPER_RAILED_VALUE_LIMIT_INCLUSIVE = 50481;

            if (value <= (-LOWER_RAILED_VALUE_LIMIT_INCLUSIVE + 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method used to get the Ohms Average
        /// </summary>
        /// <param name="newOhmsValue">is a float and contains the offset value</param>
        /// <returns>returns a float value of Ohms Average</returns>
        private float AverageOhmsReading(float newOhmsValue)
        {
            /* Unfortunately the MM hardware itself has ~ +/- 0.3 resolution.  Doing a rolling
             * average of the last 'N' readings is less accurate overall, especially in ranges
             * like the 200kohm where it bounces between 200 and 201.8 (0.2% error) 
             * Lowering the number of readings from 10 to 4 reduces the area of the widest error span.
             * Plus more time is inbetween reading to help facilitate that ADC resolution error*/
            if (m_ohmsAveragingQueue.Count >= NUM_READINGS_TO_AVERAGE)
            {
                // Keeps a window of the last four values. With 10, 12, 11 and 13 queued, adding 14
                // drops 10 and gives (12 + 11 + 13 + 14) / 4 = 12.5.
                m_ohmsAveragingQueue.Dequeue();
            }

            m_ohmsAveragingQueue.Enqueue(newOhmsValue);

            float readingSum = 0;
            int numberOfReadings = 0;

            foreach (float ohms in m_ohmsAveragingQueue)
            {
                readingSum += ohms;
                numberOfReadings++;
            }

            // Protect against a divide by zero
            if (numberOfReadings > 0)
            {
                return readingSum / numberOfReadings;
            }
            else
            {
                return newOhmsValue;
            }
        }

        /// <summary>
        /// Method used to clibrate reading
        /// </summary>
        /// <param name="dpValue">is a long value and is used to calculate the reading</param>
        /// <returns>the calculated reading as a float value</returns>
        private float CalibrateReading(long dpValue)
        {
            // Applies (value - offset) * multiplier / divisor and subtracts the diode offset.
            // Example: 1200 with offset 200, multiplier 4 and divisor 10 gives 400 before the
            // diode offset. A zero divisor returns the raw value with no diode offset.
            if (m_calibrationDivsor == 0)
            {
                return dpValue;
            }

            return (float)(dpValue - m_calibrationOffset) * (float)m_calibrationMultiplier / m_calibrationDivsor - m_diodeVoltageOffset;

        }

        /// <summary>
        /// Method used to apply conversion and calibration
        /// </summary>
        /// <param name="averagedValue">the averaged Value</param>
        /// <param name="dpValue">the dpValue</param>
        /// <param name="minValue">the minValue</param>
        /// <param name="maxValue">the maxValue</param>
        private void ApplyConversionsAndCalibrations(long averagedValue,
                                                        out float dpValue,
                                                        out float minValue,
                                                        out float maxValue)
        {
            // The railed flags take precedence over the tracked extremes: a low rail makes min
            // negative infinity and a high rail makes max positive infinity.
            dpValue = averagedValue;
            minValue = 0;
            maxValue = 0;

            minValue = m_lowRailed ? float.NegativeInfinity : CalibrateReading(m_minDmmValue);
            maxValue = m_highRailed ? float.PositiveInfinity : CalibrateReading(m_maxDmmValue);

        }

        /// <summary>
        /// Method used to notify the user if the leads are still connected
        /// </summary>
        /// <param name="dpValue">the digital value used to determen action</param>
        private void NotifyThatDiodeLeadsStillConnected(float dpValue)
        {
            // Beeps at 500 Hz for 600 ms when a diode reading is below 0.1. DigtalValuesRun calls
            // this for each diode value.
            if (dpValue < .1)
            {
                Console.Beep(500, 600);
            }
        }

        /// <summary>
        /// Method to set the Ohms Precision
        /// </summary>
        /// <param name="scale">the scale to be used </param>
        /// <returns>the scale value as a int</returns>
        private int GetOhmsPrecision(int scale)
        {
            // Maps full scale to a precision: 2 gives 3, 400 gives 1, 4000 gives 0, 40000 gives
            // -1, 400000 gives -2 and any other value -3.
            if (scale == 2)
            {
                return 3;
            }
            else
            {
                if (scale == 400)
                {
                    return 1;
                }
                else
                {
                    if (scale == 4000)
                    {
                        return 0;
                    }
                    else
                    {
                        if (scale == 40000)
                        {
                            return -1;
                        }
                        else
                        {
                            if (scale == 400000)
                            {
                                return -2;
                            }
                            else
                            {
                                return -3;
                            }
                        }
                    }
                }
            }
        }

        #endregion Scope Multimeter Functions
        #region Ignition Scope Functions

        /// <summary>
        /// Method used to complete Ignition Calculations
        /// </summary>
        /// <returns>retuns an ignitionDigital exported into a IgnitionDigitalUpdateEventArgs class</returns>
        private IgnitionDigitalUpdateEventArgs IgnitionDigitalValuesRun()
        {
            // Reads the kV min, max and average results and converts the peak and spark counts of
            // both pairs, plus burn times, writing everything back into m_getMinMaxAveReturns.
            // Each entry adds values for traces 1 and 2. Any failure returns null, and no-data or
            // dead-ADC also report lost communication.
            IgnitionDigitalUpdateEventArgs ignitionDigitalUpdateArgs = null;

            LabScopeApi.Done_Flag dfRetVal = LabScopeApi.Get_Kv_MinMaxAve(out m_getMinMaxAveReturns);
            if (dfRetVal == LabScopeApi.Done_Flag.Success)
            {
                ignitionDigitalUpdateArgs = new IgnitionDigitalUpdateEventArgs();
                ignitionDigitalUpdateArgs.IgnitionDigitalValueList = new IgnitionDigitalValueList();
                int iain = m_getMinMaxAveReturns.ave.Length;
                ushort[] rawData = new ushort[6];
                float[] rawKvData = new float[6];
                ushort[] rawBurnData = new ushort[3];
                float[] rawBurnDataMS = new float[3];
                // Spaces are stripped so that each character of the polarity string lines up with
                // an entry index; a '+' at that index selects the waste-spark swap below.
                string polarity = m_scopeSettingsValidation.Polarity;
                polarity = polarity.Replace(" ", "");
                for (int chan = 0; chan < m_getMinMaxAveReturns.ave.Length; chan++)
                {
                    // Pair 1 always converts with channel index 0 and pair 2 with index 1,
                    // whatever the loop entry is.
                    int chanIndex = 0;
                    rawData[0] = m_getMinMaxAveReturns.min[chan].peak1;
                    rawData[1] = m_getMinMaxAveReturns.min[chan].spark1;
                    rawData[2] = m_getMinMaxAveReturns.max[chan].peak1;
                    rawData[3] = m_getMinMaxAveReturns.max[chan].spark1;
                    rawData[4] = m_getMinMaxAveReturns.ave[chan].peak1;
                    rawData[5] = m_getMinMaxAveReturns.ave[chan].spark1;
                    rawKvData = ConvertIgnitionKvValues(chanIndex, rawData);
                    m_getMinMaxAveReturns.min[chan].peak1KV = rawKvData[0];
                    m_getMinMaxAveReturns.min[chan].spark1KV = rawKvData[1];
                    m_getMinMaxAveReturns.max[chan].peak1KV = rawKvData[2];
                    m_getMinMaxAveReturns.max[chan].spark1KV = rawKvData[3];
                    m_getMinMaxAveReturns.ave[chan].peak1KV = rawKvData[4];
                    m_getMinMaxAveReturns.ave[chan].spark1KV = rawKvData[5];

                    rawBurnData[0] = m_getMinMaxAveReturns.min[chan].burntime1;
                    rawBurnData[1] = m_getMinMaxAveReturns.max[chan].burntime1;
                    rawBurnData[2] = m_getMinMaxAveReturns.ave[chan].burntime1;
                    rawBurnDataMS = this.ConvertIgnitionBurnTimeValues(chanIndex, rawBurnData);
                    m_getMinMaxAveReturns.min[chan].burntime1MS = rawBurnDataMS[0];
                    m_getMinMaxAveReturns.max[chan].burntime1MS = rawBurnDataMS[1];
                    m_getMinMaxAveReturns.ave[chan].burntime1MS = rawBurnDataMS[2];
                    chanIndex = 1;
                    rawData[0] = m_getMinMaxAveReturns.min[chan].peak2;
                    rawData[1] = m_getMinMaxAveReturns.min[chan].spark2;
                    rawData[2] = m_getMinMaxAveReturns.max[chan].peak2;
                    rawData[3] = m_getMinMaxAveReturns.max[chan].spark2;
                    rawData[4] = m_getMinMaxAveReturns.ave[chan].peak2;
                    rawData[5] = m_getMinMaxAveReturns.ave[chan].spark2;
                    rawKvData = ConvertIgnitionKvValues(chanIndex, rawData);
                    m_getMinMaxAveReturns.min[chan].peak2KV = rawKvData[0];
                    m_getMinMaxAveReturns.min[chan].spark2KV = rawKvData[1];
                    m_getMinMaxAveReturns.max[chan].peak2KV = rawKvData[2];
                    m_getMinMaxAveReturns.max[chan].spark2KV = rawKvData[3];
                    m_getMinMaxAveReturns.ave[chan].peak2KV = rawKvData[4];
                    m_getMinMaxAveReturns.ave[chan].spark2KV = rawKvData[5];
                    rawBurnData[0] = m_getMinMaxAveReturns.min[chan].burntime2;
                    rawBurnData[1] = m_getMinMaxAveReturns.max[chan].burntime2;
                    rawBurnData[2] = m_getMinMaxAveReturns.ave[chan].burntime2;
                    rawBurnDataMS = this.ConvertIgnitionBurnTimeValues(chanIndex, rawBurnData);
                    m_getMinMaxAveReturns.min[chan].burntime2MS = rawBurnDataMS[0];
                    m_getMinMaxAveReturns.max[chan].burntime2MS = rawBurnDataMS[1];
                    m_getMinMaxAveReturns.ave[chan].burntime2MS = rawBurnDataMS[2];

                    IgnitionDigitalValue ignitionDigitalValue;
                    // For waste spark with '+' polarity, trace 1 gets pair 2, trace 2 gets pair 1,
                    // and every kV value is negated while burn times keep their sign. Example: an
                    // average peak of -12.5 kV is shown as 12.5.
                    if ((m_scopeSettingsValidation.IgnitionType == LabScopeApi.Ign_Type.WasteSpark) && (polarity[chan] == '+'))
                    {
                        ignitionDigitalValue = new IgnitionDigitalValue(new TraceId(1),
                                                                    -m_getMinMaxAveReturns.ave[chan].peak2KV, -m_getMinMaxAveReturns.min[chan].peak2KV, -m_getMinMaxAveReturns.max[chan].peak2KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    -m_getMinMaxAveReturns.ave[chan].spark2KV, -m_getMinMaxAveReturns.min[chan].spark2KV, -m_getMinMaxAveReturns.max[chan].spark2KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    m_getMinMaxAveReturns.ave[chan].burntime2MS, m_getMinMaxAveReturns.min[chan].burntime2MS, m_getMinMaxAveReturns.max[chan].burntime2MS, m_scopeSettingsValidation.ChannelPrecisions[chanIndex]);

                        ignitionDigitalUpdateArgs.IgnitionDigitalValueList.Add(ignitionDigitalValue);

                        ignitionDigitalValue = new IgnitionDigitalValue(new TraceId(2),
                                                                    -m_getMinMaxAveReturns.ave[chan].peak1KV, -m_getMinMaxAveReturns.min[chan].peak1KV, -m_getMinMaxAveReturns.max[chan].peak1KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    -m_getMinMaxAveReturns.ave[chan].spark1KV, -m_getMinMaxAveReturns.min[chan].spark1KV, -m_getMinMaxAveReturns.max[chan].spark1KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    m_getMinMaxAveReturns.ave[chan].burntime1MS, m_getMinMaxAveReturns.min[chan].burntime1MS, m_getMinMaxAveReturns.max[chan].burntime1MS, m_scopeSettingsValidation.ChannelPrecisions[chanIndex]);

                        ignitionDigitalUpdateArgs.IgnitionDigitalValueList.Add(ignitionDigitalValue);
                    }
                    else
                    {
                        // Otherwise pair 1 goes to trace 1 and pair 2 to trace 2, unchanged.
                        ignitionDigitalValue = new IgnitionDigitalValue(new TraceId(1),
                                                                    m_getMinMaxAveReturns.ave[chan].peak1KV, m_getMinMaxAveReturns.min[chan].peak1KV, m_getMinMaxAveReturns.max[chan].peak1KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    m_getMinMaxAveReturns.ave[chan].spark1KV, m_getMinMaxAveReturns.min[chan].spark1KV, m_getMinMaxAveReturns.max[chan].spark1KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    m_getMinMaxAveReturns.ave[chan].burntime1MS, m_getMinMaxAveReturns.min[chan].burntime1MS, m_getMinMaxAveReturns.max[chan].burntime1MS, m_scopeSettingsValidation.ChannelPrecisions[chanIndex]);

                        ignitionDigitalUpdateArgs.IgnitionDigitalValueList.Add(ignitionDigitalValue);

                        ignitionDigitalValue = new IgnitionDigitalValue(new TraceId(2),
                                                                    m_getMinMaxAveReturns.ave[chan].peak2KV, m_getMinMaxAveReturns.min[chan].peak2KV, m_getMinMaxAveReturns.max[chan].peak2KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    m_getMinMaxAveReturns.ave[chan].spark2KV, m_getMinMaxAveReturns.min[chan].spark2KV, m_getMinMaxAveReturns.max[chan].spark2KV, m_scopeSettingsValidation.ChannelPrecisions[chanIndex],
                                                                    m_getMinMaxAveReturns.ave[chan].burntime2MS, m_getMinMaxAveReturns.min[chan].burntime2MS, m_getMinMaxAveReturns.max[chan].burntime2MS, m_scopeSettingsValidation.ChannelPrecisions[chanIndex]);

                        ignitionDigitalUpdateArgs.IgnitionDigitalValueList.Add(ignitionDigitalValue);
                    }
                }
                CallbackPeripheralCommunication(true);
            }
            else if (dfRetVal == LabScopeApi.Done_Flag.Err_NoData ||
                     dfRetVal == LabScopeApi.Done_Flag.Err_Adc_Dead)
            {
                CallbackPeripheralCommunication(false);
            }

            return ignitionDigitalUpdateArgs;
        }

        /// <summary>
        /// Method used to Calculate RPM multipler
        /// </summary>
        /// <param name="ignitionType">the ignition type to be used</param>
        /// <param name="factor">the Factor to be used</param>
        /// <param name="numberOneTrigger">the trigger to multiply by</param>
        /// <param name="cylinders">the number of cylinders to be used</param>
        /// <returns>a double for a multiplier value</returns>
        public double CalculateRpmMultiplier(Ignition.Type ignitionType, Ignition.RPM_Factor factor, Ignition.Number1Trigger numberOneTrigger, uint cylinders)
        {
            // Conventional ignition triggered from the coil divides by the cylinder count: 4
            // cylinders give 0.25, so 3000 raw becomes 750. With 0 cylinders it stays 1. Waste
            // spark halves, Other uses the chosen factor, and Direct or unknown types use 1.
            double rpmMultipler = 1.0;
            switch (ignitionType)
            {
                case Ignition.Type.Conventional:
                    rpmMultipler = 1.0;
                    if (numberOneTrigger == Ignition.Number1Trigger.Coil && cylinders > 0)
                    {
                        rpmMultipler = 1.0 / cylinders;
                    }
                    break;
                case Ignition.Type.WasteSpark:
                    rpmMultipler = 0.5;
                    break;
                case Ignition.Type.Other:
                    {
                        switch (factor)
                        {
                            case Ignition.RPM_Factor.x2:
                                rpmMultipler = 2.0;
                                break;
                            case Ignition.RPM_Factor.x1_5:
                                rpmMultipler = 1.5;
                                break;
                            case Ignition.RPM_Factor.x1:
                                rpmMultipler = 1.0;
                                break;
                            case Ignition.RPM_Factor.d2:
                                rpmMultipler = 0.5;
                                break;
                            case Ignition.RPM_Factor.d3:
                                rpmMultipler = 0.333333333333333;
                                break;
                            case Ignition.RPM_Factor.d4:
                                rpmMultipler = 0.25;
                                break;
                            case Ignition.RPM_Factor.d5:
                                rpmMultipler = 0.2;
                                break;
                            case Ignition.RPM_Factor.d6:
                                rpmMultipler = 0.166666666666666;
                                break;
                            case Ignition.RPM_Factor.d7:
                                rpmMultipler = 0.142857142857143;
                                break;
                            case Ignition.RPM_Factor.d8:
                                rpmMultipler = 0.125;
                                break;
                            default:
                                rpmMultipler = 1.0;
                                break;
                        }
                    }
                    break;
                case Ignition.Type.Direct:
                    rpmMultipler = 1.0;
                    break;
                default:
                    rpmMultipler = 1.0;
                    break;
            }

            return rpmMultipler;
        }

        #endregion Ignition Scope Functions
        #region Waveform Functions

        /// <summary>
        /// Method used to signal the scope to start sweep
        /// </summary>
        private void SignalSweepStart()
        {
            // Configures and starts acquisition from m_scopeSettingsValidation. It reads EEPROM
            // offset and span for each channel, derives m_gain and m_offset, converts thresholds
            // and the trigger level to counts, sets the CPLD scales, computes the capture timeout
            // and calls Adc_Start. It throws without a validation, on a zero EEPROM value or on an
            // invalid trigger channel.
            LabScopeApi.AdcStartArguments startArgs = new LabScopeApi.AdcStartArguments();
            MethodBase mb = new StackFrame().GetMethod();

            if (m_scopeSettingsValidation == null)
            {
                throw new Exception(mb.Name + " null ScopeSettingsValidation");
            }

            m_labScopeApi.PurgeL2H();

            const int yellow_chan_index = 0;
            int cindex = yellow_chan_index;
            startArgs.chan1_config = m_scopeSettingsValidation.Configs[yellow_chan_index];
            GetChannelEepromValues(m_scopeSettingsValidation.ScaleYellow, Cpld.ScopeChannel.Yellow, out startArgs.chan1_offset, out startArgs.chan1_span);

            // Each channel needs a nonzero EEPROM offset and span; either one at 0 throws before
            // anything is started on the device.
            if (startArgs.chan1_offset == 0 || startArgs.chan1_span == 0)
            {
                throw new Exception(mb.Name + " Invalid EEPROM values for channel 1");
            }

            const int green_chan_index = 1;
            cindex = green_chan_index;
            startArgs.chan2_config = m_scopeSettingsValidation.Configs[green_chan_index];
            GetChannelEepromValues(m_scopeSettingsValidation.ScaleGreen, Cpld.ScopeChannel.Green, out startArgs.chan2_offset, out startArgs.chan2_span);

            if (startArgs.chan2_offset == 0 || startArgs.chan2_span == 0)
            {
                throw new Exception(mb.Name + " Invalid EEPROM values for channel 2");
            }

            const int blue_chan_index = 2;
            cindex = blue_chan_index;
            startArgs.chan3_config = m_scopeSettingsValidation.Configs[blue_chan_index];
            GetChannelEepromValues(m_scopeSettingsValidation.ScaleBlue, Cpld.ScopeChannel.Blue, out startArgs.chan3_offset, out startArgs.chan3_span);

            if (startArgs.chan3_offset == 0 || startArgs.chan3_span == 0)
            {
                throw new Exception(mb.Name + " Invalid EEPROM values for channel 3");
            }

            const int red_chan_index = 3;
            cindex = red_chan_index;
            startArgs.chan4_config = m_scopeSettingsValidation.Configs[red_chan_index];
            // When channel 4 carries an ohms probe, its values come from the DSP ohms table for
            // the M5/M6 or the M4 scale set instead of the voltage table.
            if (m_scopeSettingsValidation.ProbeTypes[red_chan_index] == TraceProbe.TraceProbeType.PROBE_OHMS)
            {
                if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 ||
                    m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6 )
                {
                    GetDspOhmsEepromValues(m_scopeSettingsValidation.ScaleRedDspOhmsM5,
                        Cpld.ScopeChannel.Red,
                        out startArgs.chan4_offset,
                        out startArgs.chan4_span);
                }
                else
                {
                    GetDspOhmsEepromValues(m_scopeSettingsValidation.ScaleRedDspOhmsM4,
                        Cpld.ScopeChannel.Red,
                        out startArgs.chan4_offset,
                        out startArgs.chan4_span);
                }
            }
            else
            {
                GetChannelEepromValues(m_scopeSettingsValidation.ScaleRed, Cpld.ScopeChannel.Red, out startArgs.chan4_offset, out startArgs.chan4_span);
            }

            if (startArgs.chan4_offset == 0 || startArgs.chan4_span == 0)
            {
                throw new Exception(mb.Name + " Invalid EEPROM values for channel 4");
            }

            float calculatedBaseline;

            cindex = 0;
            // Gain is full-scale volts per count of span. Full scale 5 with offset 2048 and span
            // 4048 gives 5 / 2000 = 0.0025 per count, so count 3048 later converts to (3048 -
            // 2048) * 0.0025 = 2.5. Pressure and vacuum probes may replace these with stored probe
            // values.
            calculatedBaseline = m_scopeSettingsValidation.FullScaleVolts[cindex] / (startArgs.chan1_span - startArgs.chan1_offset);
            float calculatedOffset = startArgs.chan1_offset;
            m_gain1 = GetCalibratedProbeGain(1, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedBaseline);
            m_offset1 = GetCalibratedProbeOffset(1, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedOffset);

            cindex = 1;
            calculatedBaseline = m_scopeSettingsValidation.FullScaleVolts[cindex] / (startArgs.chan2_span - startArgs.chan2_offset);
            calculatedOffset = startArgs.chan2_offset;
            m_gain2 = GetCalibratedProbeGain(2, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedBaseline);
            m_offset2 = GetCalibratedProbeOffset(2, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedOffset);

            cindex = 2;
            calculatedBaseline = m_scopeSettingsValidation.FullScaleVolts[cindex] / (startArgs.chan3_span - startArgs.chan3_offset);
            calculatedOffset = startArgs.chan3_offset;
            m_gain3 = GetCalibratedProbeGain(3, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedBaseline);
            m_offset3 = GetCalibratedProbeOffset(3, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedOffset);

            cindex = 3;
            calculatedBaseline = m_scopeSettingsValidation.FullScaleVolts[cindex] / (startArgs.chan4_span - startArgs.chan4_offset);
            calculatedOffset = startArgs.chan4_offset;
            m_gain4 = GetCalibratedProbeGain(4, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedBaseline);
            m_offset4 = GetCalibratedProbeOffset(4, m_scopeSettingsValidation.ProbeTypes[cindex], calculatedOffset);

            startArgs.ign_type = m_scopeSettingsValidation.IgnitionType;
            startArgs.num_cyl = m_scopeSettingsValidation.Num_Cylinders;
            startArgs.pulse_scale1 = (ushort)m_scopeSettingsValidation.Pulse_Scale_1;
            startArgs.pulse_scale2 = (ushort)m_scopeSettingsValidation.Pulse_Scale_2;
            // Pulse thresholds in volts become counts as value / gain + offset; with the numbers
            // above, 2.5 gives 3048. Only channels 1 and 2 take pulse thresholds.
            startArgs.pulse_threshold1A = (ushort)((m_scopeSettingsValidation.Pulse_Threshold_1A / m_gain1) + m_offset1);
            startArgs.pulse_threshold1B = (ushort)((m_scopeSettingsValidation.Pulse_Threshold_1B / m_gain1) + m_offset1);
            startArgs.pulse_threshold2A = (ushort)((m_scopeSettingsValidation.Pulse_Threshold_2A / m_gain2) + m_offset2);
            startArgs.pulse_threshold2B = (ushort)((m_scopeSettingsValidation.Pulse_Threshold_2B / m_gain2) + m_offset2);
            startArgs.pulse_slope1 = m_scopeSettingsValidation.Pulse_slope1;
            startArgs.pulse_slope2 = m_scopeSettingsValidation.Pulse_slope2;
            startArgs.engineStroke = m_scopeSettingsValidation.EngineStroke;
            startArgs.polarityCylinder1 = m_scopeSettingsValidation.PolarityCylinder1;
            startArgs.sweep = m_scopeSettingsValidation.Sweep;
            startArgs.trig_channel = m_scopeSettingsValidation.Trig_channel;
            startArgs.trig_cyl = m_scopeSettingsValidation.Trig_cyl;
            float temp;
            // The trigger level converts with the gain and offset of the trigger's own channel;
            // any other channel throws.
            switch (m_scopeSettingsValidation.Trig_channel)
            {
                case LabScopeApi.Channel.C1: temp = (m_scopeSettingsValidation.Trig_level / m_gain1) + m_offset1; break;
                case LabScopeApi.Channel.C2: temp = (m_scopeSettingsValidation.Trig_level / m_gain2) + m_offset2; break;
                case LabScopeApi.Channel.C3: temp = (m_scopeSettingsValidation.Trig_level / m_gain3) + m_offset3; break;
                case LabScopeApi.Channel.C4: temp = (m_scopeSettingsValidation.Trig_level / m_gain4) + m_offset4; break;
                default: throw new Exception(mb.Name + " Invalid Trigger Channel");
            }
            startArgs.trig_level = (ushort)temp;
            startArgs.trig_mode = m_scopeSettingsValidation.Trig_mode;
            startArgs.trig_slope = m_scopeSettingsValidation.Trig_slope;

            List<ushort> selectOhmsScaleResults = new List<ushort>();
            Cpld cpldModule = m_labScopeApi.Cpld;
            if (cpldModule != null)
            {
                const int channel_red_index = 3;
                // With an ohms or diode probe on channel 4, channels 1 to 3 keep their scales, and
                // channel 4 takes the 2 V range for the lowest ohms scale (Ohms50 on M4, Ohms40 on
                // M5/M6) and 5 V otherwise, plus the DSP ohms scale. Other probes set all four
                // voltage scales and the DSP ohms selector to Volts. The Set results all go to
                // Adc_Start.
                if (m_scopeSettingsValidation.ProbeTypes[channel_red_index] == TraceProbe.TraceProbeType.PROBE_OHMS || m_scopeSettingsValidation.ProbeTypes[channel_red_index] == TraceProbe.TraceProbeType.PROBE_DIODE)
                {
                    selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Yellow, m_scopeSettingsValidation.ScaleYellow, m_scopeSettingsValidation.CouplingYellow));
                    selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Green, m_scopeSettingsValidation.ScaleGreen, m_scopeSettingsValidation.CouplingGreen));
                    selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Blue, m_scopeSettingsValidation.ScaleBlue, m_scopeSettingsValidation.CouplingBlue));

                    if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4)
                    {
                        if (m_scopeSettingsValidation.ScaleRedDspOhmsM4 != Cpld.DspOhmsScaleM4.Ohms50)
                        {
                            selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts5, m_scopeSettingsValidation.CouplingRed));
                        }
                        else
                        {
                            selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts2, m_scopeSettingsValidation.CouplingRed));
                        }
                        selectOhmsScaleResults.Add(cpldModule.Set(m_scopeSettingsValidation.ScaleRedDspOhmsM4));
                    }
                    else
                    {
                        if (m_scopeSettingsValidation.ScaleRedDspOhmsM5 != Cpld.DspOhmsScaleM5.Ohms40)
                        {
                            selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts5, m_scopeSettingsValidation.CouplingRed));
                        }
                        else
                        {
                            selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts2, m_scopeSettingsValidation.CouplingRed));
                        }
                        selectOhmsScaleResults.Add(cpldModule.Set(m_scopeSettingsValidation.ScaleRedDspOhmsM5));
                    }
                }
                else
                {
                    selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Yellow, m_scopeSettingsValidation.ScaleYellow, m_scopeSettingsValidation.CouplingYellow));
                    selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Green, m_scopeSettingsValidation.ScaleGreen, m_scopeSettingsValidation.CouplingGreen));
                    selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Blue, m_scopeSettingsValidation.ScaleBlue, m_scopeSettingsValidation.CouplingBlue));
                    selectOhmsScaleResults.Add(cpldModule.Set(Cpld.ScopeChannel.Red, m_scopeSettingsValidation.ScaleRed, m_scopeSettingsValidation.CouplingRed));
                    if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4)
                    {
                        selectOhmsScaleResults.Add(cpldModule.Set(Cpld.DspOhmsScaleM4.Volts));
                    }
                    else
                    {
                        selectOhmsScaleResults.Add(cpldModule.Set(Cpld.DspOhmsScaleM5.Volts));
                    }
                }

            }

            // A zero auto delay waits with no limit. Otherwise the timeout is the sweep time plus
            // a tenth of the auto delay plus 100 ms; a 1 s sweep with an auto delay of 5000 gives
            // 1000 + 500 + 100 = 1600 ms. A total at or above 0xFFFFFFFF also means no limit.
            if (m_scopeSettingsValidation.Trig_auto_delay == 0)
            {
                m_waveformCaptureTimeout = 0xFFFFFFFF;//infinite
            }
            else
            {
                const uint sweep_time_buffer = 100; // in milliseconds to allow the initial and/or incompletely captured transaction
                uint sweepTimeInMilliseconds = (uint)(m_scopeSettingsValidation.EnumeratedSweepTime * 1000);
                uint trig_auto_interval_in_milliseconds = (uint)(m_scopeSettingsValidation.Trig_auto_delay / 10);
                trig_auto_interval_in_milliseconds += sweep_time_buffer;
                ulong totalMilliseconds = (ulong)sweepTimeInMilliseconds + (ulong)trig_auto_interval_in_milliseconds;
                if (totalMilliseconds >= 0xFFFFFFFF)
                {
                    m_waveformCaptureTimeout = 0xFFFFFFFF;//infinite
                }
                else
                {
                    m_waveformCaptureTimeout = (uint)totalMilliseconds;
                }
            }

            LabScopeApi.Done_Flag doneFlag = m_labScopeApi.Adc_Start(startArgs, selectOhmsScaleResults, AuxPowerSupplyNeeded(), out m_adcStartReturns);

            // Ignition sweeps hold one sweep resolution per cylinder, so 500 points and 4
            // cylinders give a 2000-point frame.
            if (m_scopeSettingsValidation.IsIgnitionSweep)
            {
                m_frameSize = (uint)m_adcStartReturns.sweep_res * (uint)(ushort)startArgs.num_cyl;
            }
            else
            {
                m_frameSize = (uint)m_adcStartReturns.sweep_res;
            }

            m_maxBufferSize = (uint)m_adcStartReturns.max_buffer;
            // The pre-trigger count is the delay's share of the sweep: a delay of 0.2 on a 1 s
            // sweep of 500 points gives 100.
            m_preTriggerDataCount = (ushort)(m_scopeSettingsValidation.TriggerDelayValue / m_scopeSettingsValidation.EnumeratedSweepTime * m_adcStartReturns.sweep_res);
            // Samples requested per update: an interval of 0.1 on a 1 s sweep of 500 points gives
            // 50. A count above 70 percent of the sweep (350 here) becomes a whole sweep, and the
            // minimum is 1.
            m_adcNumberSamplesRequested = (ushort)(m_scopeSettingsValidation.UpdateTimeInterval / m_scopeSettingsValidation.EnumeratedSweepTime * m_adcStartReturns.sweep_res);
            if (m_adcNumberSamplesRequested > (ushort)(m_adcStartReturns.sweep_res * 0.7))
            {
                m_adcNumberSamplesRequested = (ushort)m_adcStartReturns.sweep_res;
            }
            else if (m_adcNumberSamplesRequested < 1)
            {
                m_adcNumberSamplesRequested = 1;
            }

            m_adcNumberSamplesReturned = 0;
            m_firstSignalSweepRun = true;

            if ((m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4) ||
                (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5) ||
                (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6))
            {
                // Multimeter mode with an ohms or diode probe on channel 4 waits a further 100 ms
                // after the start.
                if (m_scopeSettingsValidation.ScopeType == ScopeType.ScopeType_DigitalMeter)
                {
                    int channel_red_index = 3;
                    if (m_scopeSettingsValidation.ProbeTypes[channel_red_index] == TraceProbe.TraceProbeType.PROBE_OHMS || m_scopeSettingsValidation.ProbeTypes[channel_red_index] == TraceProbe.TraceProbeType.PROBE_DIODE)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// Method used to excute the Waveform Capture if there is valid WaveformList data returned
        /// </summary>
        /// <returns>returns Waveform Update EventArgs</returns>
        public WaveformUpdateEventArgs SignalSweepRun()
        {
            // Captures one update. It chooses the pre-trigger and min/max counts, starts a
            // capture, waits for it up to the timeout, then reads and converts each enabled
            // channel, and advances the partial-sweep counter, buffer position and size. It
            // returns null when the capture fails, is aborted or a channel read reports no data;
            // other device errors throw.
            MethodBase mb = new StackFrame().GetMethod();

            LabScopeApi.WaveformCaptureArguments wcArguments = new LabScopeApi.WaveformCaptureArguments();
            LabScopeApi.WaveformCapturedReturns wcgetReturns;

            WaveformUpdateEventArgs waveformUpdateArgs = new WaveformUpdateEventArgs();
            waveformUpdateArgs.Waveforms = new WaveformList();

            // In Trg_SIG trigger mode the position is set to 1 before every capture.
            if (m_scopeSettingsValidation.Trig_mode == LabScopeApi.Trig_Mode.Trg_SIG)
            {
                m_bufferPosition = 1;
            }

            m_labScopeApi.PurgeL2H();
            LabScopeApi.Done_Flag retVal;
            // There are three cases. A full-sweep request asks for exactly sweep_res points with
            // pre-trigger data. A request of 0, set by WaveformThread after a late update,
            // restores the previous count and allows up to a full sweep. Any other request
            // continues partial updates.
            if (m_adcNumberSamplesRequested == m_adcStartReturns.sweep_res)
            {
                wcArguments.arg1_preTriggerDataCount = m_preTriggerDataCount;
                wcArguments.arg2_minimumTotalDataCount = (ushort)m_adcStartReturns.sweep_res;
                wcArguments.arg3_maximumTotalDataCount = (ushort)m_adcStartReturns.sweep_res;
            }
            else if (m_adcNumberSamplesRequested == 0)
            {
                m_adcNumberSamplesRequested = m_previousAdcNumberSampelsRequested;
                wcArguments.arg1_preTriggerDataCount = (ushort)m_preTriggerDataCount;
                wcArguments.arg2_minimumTotalDataCount = (ushort)m_adcNumberSamplesRequested;
                wcArguments.arg3_maximumTotalDataCount = (ushort)m_adcStartReturns.sweep_res;
            }
            else
            {
                // typeIsAuto is true for every trigger mode other than Trg_Auto.
                bool typeIsAuto = m_scopeSettingsValidation.Trig_mode != LabScopeApi.Trig_Mode.Trg_Auto;
                bool adcSamplesEqualZero = m_adcNumberSamplesReturned == 0;
                // The first capture after a start, or a non-auto mode with no partial data yet,
                // asks for pre-trigger data; in Trg_Auto the pre-trigger count is cleared first.
                // Example: a request of 50 with a pre-trigger count of 100 sets the minimum to
                // 100.
                if (m_firstSignalSweepRun || (typeIsAuto && adcSamplesEqualZero))
                {
                    if (typeIsAuto == false)
                    {
                        m_preTriggerDataCount = 0;
                    }
                    wcArguments.arg1_preTriggerDataCount = (ushort)m_preTriggerDataCount;
                    wcArguments.arg2_minimumTotalDataCount = (ushort)(Math.Max(m_adcNumberSamplesRequested, m_preTriggerDataCount));
                    wcArguments.arg3_maximumTotalDataCount = (ushort)m_adcStartReturns.sweep_res;
                }
                else
                {
                    // Later partial captures pass 65535 as the pre-trigger count along with the
                    // requested minimum. In Trg_Auto the maximum is the rest of the sweep (500 -
                    // 150 = 350 after 150 points returned); other modes allow a full sweep.
                    wcArguments.arg1_preTriggerDataCount = (ushort)65535;
                    wcArguments.arg2_minimumTotalDataCount = (ushort)m_adcNumberSamplesRequested;
                    if (typeIsAuto == false)
                    {
                        wcArguments.arg3_maximumTotalDataCount = (ushort)m_adcStartReturns.sweep_res;
                    }
                    else
                    {
                        wcArguments.arg3_maximumTotalDataCount = (ushort)(m_adcStartReturns.sweep_res - m_adcNumberSamplesReturned);
                    }
                }
            }
            m_firstSignalSweepRun = false;

            wcArguments.trig_auto_delay = m_scopeSettingsValidation.Trig_auto_delay;
            retVal = m_labScopeApi.Waveform_Capture(wcArguments);
            if (retVal == LabScopeApi.Done_Flag.Success)
            {
                CallbackPeripheralCommunication(true);
            }
            else
            {
                if ((retVal == LabScopeApi.Done_Flag.Err_NoData) ||
                    (retVal == LabScopeApi.Done_Flag.Err_Adc_Dead))
                {
                    this.CallbackPeripheralCommunication(false);
                }
                return null;
            }

            // Waits for the captured data; an abort ends with null and no waveforms.
            wcgetReturns = m_labScopeApi.Waveform_Captured(m_waveformCaptureTimeout);
            waveformUpdateArgs.Waveforms.DisplayTriggerFound = false;

            if (wcgetReturns.abort == true)
            {
                return null;
            }

            // Trigger-found is true for ignition sweeps and the graphing meter, and in other
            // non-auto modes when the device did not fall back to auto; in Trg_Auto mode it stays
            // false.
            if (m_scopeSettingsValidation.IsIgnitionSweep)
            {
                waveformUpdateArgs.Waveforms.DisplayTriggerFound = true;
            }
            else if (m_scopeSettingsValidation.ScopeType == ScopeType.ScopeType_GraphingMeter)
            {
                waveformUpdateArgs.Waveforms.DisplayTriggerFound = true;
            }
            else if (m_scopeSettingsValidation.Trig_mode != LabScopeApi.Trig_Mode.Trg_Auto)
            {
                if (wcgetReturns.argx2_actualTriggerMode == LabScopeApi.Trig_Mode.Trg_Auto)
                {
                    waveformUpdateArgs.Waveforms.DisplayTriggerFound = false;
                }
                else
                {
                    waveformUpdateArgs.Waveforms.DisplayTriggerFound = true;
                }
            }

            foreach (int chanIndex in m_scopeSettingsValidation.ChannelIndexToTraceId.Keys)
            {
                if (m_scopeSettingsValidation.Enabled[chanIndex])
                {
                    Waveform waveform = new Waveform();
                    waveform.TraceId = new TraceId(m_scopeSettingsValidation.ChannelIndexToTraceId[chanIndex]); // 1 based
                    waveform.NumberPointsPerSweep = new BufferPosition((uint)m_adcStartReturns.sweep_res);
                    if (m_scopeSettingsValidation.IsIgnitionSweep)
                    {
                        LabScopeApi.IgnitionWaveformGetArguments igntionWaveformGetArgs = new LabScopeApi.IgnitionWaveformGetArguments();
                        LabScopeApi.IgnitionWaveformReadyReturns igntionWaveformReadyReturns = new LabScopeApi.IgnitionWaveformReadyReturns();

                        // Ignition waveforms hold one sweep for each cylinder.
                        waveform.NumberPointsPerSweep.Value *= (ushort)m_scopeSettingsValidation.Num_Cylinders;

                        igntionWaveformGetArgs.wid = wcgetReturns.wid;
                        switch (chanIndex)
                        {
                            case 0: igntionWaveformGetArgs.arg2_channel = LabScopeApi.Channel.C1; break;
                            case 1: igntionWaveformGetArgs.arg2_channel = LabScopeApi.Channel.C2; break;
                            case 2: igntionWaveformGetArgs.arg2_channel = LabScopeApi.Channel.C3; break;
                            case 3: igntionWaveformGetArgs.arg2_channel = LabScopeApi.Channel.C4; break;
                            default:
                                throw new Exception(mb.Name + ": Too Many Traces Requested");
                        }

                        // Zero cylinders throw before the ignition read.
                        if ((ushort)m_scopeSettingsValidation.Num_Cylinders != 0)
                        {
                            retVal = m_labScopeApi.IgnitionWaveform_get(igntionWaveformGetArgs, out igntionWaveformReadyReturns);
                        }
                        else
                        {
                            throw new Exception(mb.Name + ": Invalid Number of Cylinders Error = " + retVal.ToString());
                        }

                        switch (retVal)
                        {
                            case LabScopeApi.Done_Flag.Success:
                                CallbackPeripheralCommunication(true);
                                break;
                            case LabScopeApi.Done_Flag.Err_Adc_Dead:
                            case LabScopeApi.Done_Flag.Err_NoData:
                                CallbackPeripheralCommunication(false);
                                return null;
                            default:
                                throw new Exception(mb.Name + ": Done Flag Error = " + retVal.ToString());
                        }

                        waveform.Points = ConvertLabScopeChannelData(chanIndex, igntionWaveformReadyReturns.data);
                        waveform.IndexOfPartialWaveform = new BufferPosition((uint)m_adcNumberSamplesReturned);
                        waveform.Precision = m_scopeSettingsValidation.ChannelPrecisions[chanIndex];
                        waveformUpdateArgs.Waveforms.Add(waveform);
                    }
                    else
                    {
                        LabScopeApi.WaveformGetArguments waveformGetArgs = new LabScopeApi.WaveformGetArguments();
                        LabScopeApi.WaveformReadyReturns waveformReadyReturns = new LabScopeApi.WaveformReadyReturns();

                        waveformGetArgs.wid = wcgetReturns.wid;
                        // Each channel reads exactly the number of points the capture reported.
                        waveformGetArgs.arg1_dataCount = wcgetReturns.argx1_numberOfPointsCaptured;
                        switch (chanIndex)
                        {
                            case 0: waveformGetArgs.arg2_channel = LabScopeApi.Channel.C1; break;
                            case 1: waveformGetArgs.arg2_channel = LabScopeApi.Channel.C2; break;
                            case 2: waveformGetArgs.arg2_channel = LabScopeApi.Channel.C3; break;
                            case 3: waveformGetArgs.arg2_channel = LabScopeApi.Channel.C4; break;
                            default:
                                throw new Exception(mb.Name + ": Too Many Traces Requested");
                        }

                        retVal = m_labScopeApi.Waveform_get(waveformGetArgs, out waveformReadyReturns);
                        switch (retVal)
                        {
                            case LabScopeApi.Done_Flag.Success:
                                CallbackPeripheralCommunication(true);
                                break;
                            case LabScopeApi.Done_Flag.Err_Adc_Dead:
                            case LabScopeApi.Done_Flag.Err_NoData:
                                CallbackPeripheralCommunication(false);
                                return null;
                            default:
                                throw new Exception(mb.Name + ": Done Flag Error = " + retVal.ToString());
                        }

                        waveform.Points = ConvertLabScopeChannelData(chanIndex, waveformReadyReturns.data);
                        waveform.IndexOfPartialWaveform = new BufferPosition((uint)m_adcNumberSamplesReturned);
                        waveform.Precision = m_scopeSettingsValidation.ChannelPrecisions[chanIndex];
                        waveformUpdateArgs.Waveforms.Add(waveform);
                    }

                    // The limits are symmetric: calculated probes use their full-scale value,
                    // other probes the full-scale volts, and the low limit is the negated high
                    // limit.
                    if (m_scopeSettingsValidation.IsCalculatedProbes[chanIndex])
                    {
                        waveform.HighLimit = m_scopeSettingsValidation.FullScale[chanIndex];
                    }
                    else
                    {
                        waveform.HighLimit = m_scopeSettingsValidation.FullScaleVolts[chanIndex];
                    }
                    waveform.LowLimit = waveform.HighLimit * -1.0f;
                }
            }

            waveformUpdateArgs.Waveforms.IsIgnitionWaveform = m_scopeSettingsValidation.IsIgnitionSweep;

            // The partial-sweep counter wraps at sweep_res: 450 plus 100 gives 550, which is at
            // least 500, so it resets to 0.
            m_adcNumberSamplesReturned += wcgetReturns.argx1_numberOfPointsCaptured;
            if (m_adcNumberSamplesReturned >= m_adcStartReturns.sweep_res)
            {
                m_adcNumberSamplesReturned = 0;
            }

            if ((waveformUpdateArgs.Waveforms != null) && (waveformUpdateArgs.Waveforms.Count > 0))
            {

                // Size grows with the position until it reaches MaxBufferSize and then stays
                // there, while the position wraps to 0 at the maximum. Example: position 131000
                // plus 500 points caps the size at 131072 and wraps the position to 0.
                if (m_bufferSize != MaxBufferSize)
                {
                    m_bufferSize = m_bufferPosition + (uint)waveformUpdateArgs.Waveforms[0].Points.Length;
                    if (m_bufferSize > MaxBufferSize)
                    {
                        m_bufferSize = MaxBufferSize;
                    }
                }

                m_bufferPosition += (uint)waveformUpdateArgs.Waveforms[0].Points.Length;
                if (m_bufferPosition >= MaxBufferSize)
                {
                    m_bufferPosition = 0;
                }
            }
            else
            {
                // An empty result resets both size and position.
                m_bufferSize = 0;
                m_bufferPosition = 0;
            }

            return waveformUpdateArgs;
        }

        /// <summary>
        /// Method used to signal the scope to stop sweep
        /// </summary>
        private void SignalSweepStop()
        {
            // Cancels pending transfers, stops the ADC without powering it down and purges. It
            // then loads the device's buffer size and position, and keeps the returns whose oldest
            // waveform id GetPoints depends on.
            LabScopeApi.AdcStopArguments stopArgs = new LabScopeApi.AdcStopArguments();

            m_labScopeApi.CancelL2H();
            stopArgs.arg1_adcPowerDownMode = LabScopeApi.AdcPowerDownMode.NoPowerDown;
            m_labScopeApi.Adc_Stop(stopArgs, out m_adcStopReturns);

            m_labScopeApi.PurgeL2H();

            m_bufferSize = (uint)m_adcStopReturns.buffSize;
            m_bufferPosition = (uint)m_adcStopReturns.buffPosition;
        }

        /// <summary>
        /// Method used to complete Digital Value Calculations
        /// </summary>
        /// <returns>retuns an digitalUpdateEventArgs</returns>
        private DigitalUpdateEventArgs DigtalValuesRun()
        {
            // Reads the averages with min and max for every enabled channel and converts them. Any
            // failed read, or a raw count above 4095 on a non-calculated probe, returns null,
            // which DigitalThread answers by setting its event again. Diode channels may beep.
            MethodBase mb = new StackFrame().GetMethod();
            DigitalUpdateEventArgs digitalUpdateEventArgs = new DigitalUpdateEventArgs();
            digitalUpdateEventArgs.DigitalValueList = new DigitalValueList();

            LabScopeApi.Done_Flag retVal = LabScopeApi.Get_Averages(out m_getAveragesReturns);
            switch (retVal)
            {
                case LabScopeApi.Done_Flag.Success:
                    CallbackPeripheralCommunication(true);
                    break;
                case LabScopeApi.Done_Flag.Err_Adc_Dead:
                case LabScopeApi.Done_Flag.Err_NoData:
                    CallbackPeripheralCommunication(false);
                    return null;
                default:
                    return null;
            }

            ushort[] rawData = new ushort[3];
            float[] convertedData = new float[3];

            foreach (int chanIndex in m_scopeSettingsValidation.ChannelIndexToTraceId.Keys)
            {
                if (m_scopeSettingsValidation.Enabled[chanIndex])
                {
                    switch (chanIndex)
                    {
                        case 0:
                            //
                            // The count returned for an autoscaled probe is actually the period, pulsewidth
                            // or whatever the DSP is returning.  For a probe to be autoscaled, a channel
                            // cannot rely on the ADC count being returned, it must be counted and applied
                            // with new factors.  To avoid adding 'autoscale' flags all over the place, just
                            // check here if the number is between these two ranges.
                            //
                            rawData[0] = m_getAveragesReturns.arg1_averageAdcChannel1;
                            rawData[1] = m_getAveragesReturns.chan1_Min;
                            rawData[2] = m_getAveragesReturns.chan1_Max;
                            convertedData = ConvertLabScopeChannelData(chanIndex, rawData);
                            break;
                        case 1:
                            rawData[0] = m_getAveragesReturns.arg2_averageAdcChannel2; // in EEPROM counts
                            rawData[1] = m_getAveragesReturns.chan2_Min;
                            rawData[2] = m_getAveragesReturns.chan2_Max;
                            convertedData = ConvertLabScopeChannelData(chanIndex, rawData);
                            break;
                        case 2:
                            rawData[0] = m_getAveragesReturns.arg3_averageAdcChannel3;
                            rawData[1] = m_getAveragesReturns.chan3_Min;
                            rawData[2] = m_getAveragesReturns.chan3_Max;
                            convertedData = ConvertLabScopeChannelData(chanIndex, rawData);
                            break;
                        case 3:
                            rawData[0] = m_getAveragesReturns.arg4_averageAdcChannel4;
                            rawData[1] = m_getAveragesReturns.chan4_Min;
                            rawData[2] = m_getAveragesReturns.chan4_Max;
                            convertedData = ConvertLabScopeChannelData(chanIndex, rawData);
                            break;
                        default:
                            throw new Exception(mb.Name + ": Too Many Traces Requested");
                    }

                    // Non-calculated probes must report raw counts within 0 to 4095; a larger
                    // count, such as 0xFFFF, rejects the whole update.
                    if (!m_scopeSettingsValidation.IsCalculatedProbes[chanIndex])
                    {
                        if (rawData[0] > m_adcMaxCount || rawData[1] > m_adcMaxCount || rawData[2] > m_adcMaxCount)
                        {
                            return null;
                        }
                    }

                    // For frequency and vacuum probes a higher count converts to a lower value, so
                    // min and max are swapped after conversion.
                    if ((m_scopeSettingsValidation.ProbeTypes[chanIndex] == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY) ||
                        (m_scopeSettingsValidation.ProbeTypes[chanIndex] == TraceProbe.TraceProbeType.PROBE_VACUUM_100))
                    {
                        float average = convertedData[1];
                        convertedData[1] = convertedData[2]; // min = max (because min max scale is reversed)
                        convertedData[2] = average; // max = min (because min max scale is reversed)
                    }

                    float value = convertedData[0];
                    float min = convertedData[1];
                    float max = convertedData[2];

                    float fullScaleAbsMax;
                    if (m_scopeSettingsValidation.IsCalculatedProbes[chanIndex])
                    {
                        fullScaleAbsMax = m_scopeSettingsValidation.FullScale[chanIndex];
                    }
                    else
                    {
                        fullScaleAbsMax = m_scopeSettingsValidation.FullScaleVolts[chanIndex];
                    }

                    float limit_low = -fullScaleAbsMax;
                    float limit_high = fullScaleAbsMax;
                    float limit_absolute_low = limit_low;

                    // Non-ohms probes have their upper limit capped at the voltage rating when
                    // full scale exceeds it. A 400 V DC full scale gives a high limit of 75 and an
                    // absolute low of -75, while limit_low stays at -400.
                    if (!(m_scopeSettingsValidation.ProbeTypes[chanIndex] == TraceProbe.TraceProbeType.PROBE_OHMS ||
                          m_scopeSettingsValidation.ProbeTypes[chanIndex] == TraceProbe.TraceProbeType.PROBE_MM_OHMS))
                    {
                        float maximumVoltage = m_scopeSettingsValidation.ProbeTypes[chanIndex] == TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS ? MAX_VOLTAGE_RATING_AC : MAX_VOLTAGE_RATING_DC;
                        if (m_scopeSettingsValidation.FullScaleVolts[chanIndex] > maximumVoltage)
                        {
                            limit_high = maximumVoltage;
                            limit_absolute_low = -limit_high;
                        }
                    }

                    DigitalValue digitalValue = new DigitalValue(new TraceId(m_scopeSettingsValidation.ChannelIndexToTraceId[chanIndex]), //1 based
                                                    value, min, max,
                                                    fullScaleAbsMax, limit_low, limit_high, limit_absolute_low, m_scopeSettingsValidation.ChannelPrecisions[chanIndex]);
                    digitalUpdateEventArgs.DigitalValueList.Add(digitalValue);

                    if (m_scopeSettingsValidation.ProbeTypes[chanIndex] == TraceProbe.TraceProbeType.PROBE_DIODE)
                    {
                        NotifyThatDiodeLeadsStillConnected(value);
                    }
                }
            }
            return digitalUpdateEventArgs;
        }

        #endregion Waveform Functions
        #region Data Conversion

        /// <summary>
        /// Contains method to convert raw Ignition Kv values.
        /// </summary>
        /// <param name="channelIndex">Contains the channel to be used.</param>
        /// <param name="rawData">Contains a ushort array of values to convert.</param>
        /// <returns>A float Array containing the converted values.</returns>
        private float[] ConvertIgnitionKvValues(int channelIndex, ushort[] rawData)
        {
            // Converts six counts: indices 0 and 2 are the min and max peak, 1 and 3 the min and
            // max spark, 4 and 5 the averages. Channel index 0 expects the max count not above the
            // min, and index 1 the reverse; a pair in the wrong order becomes NaN, and an average
            // of 0xFFFF becomes NaN.
            float[] doubleData = new float[rawData.Length];

            if ((0 == channelIndex && rawData[2] > rawData[0]) ||
                (1 == channelIndex && rawData[0] > rawData[2]))
            {
                doubleData[0] = Single.NaN;
                doubleData[2] = Single.NaN;
            }
            else
            {
                doubleData[0] = Convert_CountsToVoltage(channelIndex, rawData[0]);
                doubleData[2] = Convert_CountsToVoltage(channelIndex, rawData[2]);
            }

            if ((0 == channelIndex && rawData[3] > rawData[1]) ||
                (1 == channelIndex && rawData[1] > rawData[3]))
            {
                doubleData[1] = Single.NaN;
                doubleData[3] = Single.NaN;
            }
            else
            {
                doubleData[1] = Convert_CountsToVoltage(channelIndex, rawData[1]);
                doubleData[3] = Convert_CountsToVoltage(channelIndex, rawData[3]);
            }

            doubleData[4] = ((ushort)0xFFFF == rawData[4]) ? Single.NaN : Convert_CountsToVoltage(channelIndex, rawData[4]);

            doubleData[5] = ((ushort)0xFFFF == rawData[5]) ? Single.NaN : Convert_CountsToVoltage(channelIndex, rawData[5]);

            return doubleData;
        }

        /// <summary>
        /// Contains method to convert ignition burn time values.
        /// </summary>
        /// <param name="channelIndex">Contains the channel to be used.</param>
        /// <param name="rawBurnData">Contains a ushort array of values to convert.</param>
        /// <returns>A float Array containing the converted values.</returns>
        private float[] ConvertIgnitionBurnTimeValues(int channelIndex, ushort[] rawBurnData)
        {
            // Divides burn counts by 1000, so 1500 gives 1.5. A min above the max makes both NaN,
            // and an average of 0xFFFF is NaN.
            float[] burnDataMS = new float[rawBurnData.Length];

            if (rawBurnData[0] > rawBurnData[1])
            {
                burnDataMS[0] = Single.NaN;
                burnDataMS[1] = Single.NaN;
            }
            else
            {
                burnDataMS[0] = rawBurnData[0] / 1000.0f;
                burnDataMS[1] = rawBurnData[1] / 1000.0f;
            }

            burnDataMS[2] = ((ushort)0xFFFF == rawBurnData[2]) ? Single.NaN : rawBurnData[2] / 1000.0f;

            return burnDataMS;
        }

        /// <summary>
        /// Method used to convert the countes to usable voltage form labScope
        /// </summary>
        /// <param name="channelIndex">containts the channel index to use</param>
        /// <param name="rawData">contians the count to be used in convertion</param>
        /// <returns>retuns usable voltage is a float</returns>
        private float[] ConvertLabScopeChannelData(int channelIndex, ushort[] rawData)
        {
            // Refreshes m_probeInfo for the channel and converts every count by its correction
            // source: duty, period, frequency, or the EEPROM gain and offset. In the EEPROM path,
            // ohms subtract the lead resistance at the validation's index, diode readings subtract
            // the diode offset, and vacuum values are negated. Example: 12.0 ohms with a stored
            // lead of 0.3 gives 11.7.
            float[] data = new float[rawData.Length];
            int indexToLeadResistanceArray;
            TraceProbe.TraceProbeType probeType;
            ScopeChannelData(channelIndex, out m_probeInfo);

            switch (m_probeInfo.correctionSource)
            {
                case CorrectionSource.CORRECTION_REPLACE:
                    for (int i = 0; i < rawData.Length; i++)
                    {
                        data[i] = Convert_CountsToDuty(channelIndex, rawData[i]);
                    }
                    break;
                case CorrectionSource.CORRECTION_PERIOD:
                    for (int i = 0; i < rawData.Length; i++)
                    {
                        data[i] = Convert_CountsToPeriod(channelIndex, rawData[i]);
                    }
                    break;
                case CorrectionSource.CORRECTION_FREQUENCY:
                    for (int i = 0; i < rawData.Length; i++)
                    {
                        data[i] = Convert_CountsToFrequency(channelIndex, rawData[i]);
                    }
                    break;
                case CorrectionSource.CORRECTION_EEPROM:
                default:
                    indexToLeadResistanceArray = m_scopeSettingsValidation.OhmsLeadResistanceIndex;
                    probeType = m_scopeSettingsValidation.ProbeTypes[channelIndex];
                    {
                        for (int i = 0; i < rawData.Length; i++)
                        {
                            if (probeType == TraceProbe.TraceProbeType.PROBE_OHMS)
                            {
                                data[i] = Convert_CountsToOhms(channelIndex, rawData[i]);
                                data[i] = data[i] - m_ohmsLeadResistances[indexToLeadResistanceArray];
                            }
                            else if (probeType == TraceProbe.TraceProbeType.PROBE_DIODE)
                            {
                                data[i] = Convert_CountsToVoltage(channelIndex, rawData[i]);
                                data[i] = data[i] - m_diodeVoltageOffset;
                            }
                            else
                            {
                                data[i] = Convert_CountsToVoltage(channelIndex, rawData[i]);
                            }

                            if (m_scopeSettingsValidation.ProbeTypes[channelIndex] == TraceProbe.TraceProbeType.PROBE_VACUUM_100)
                            {
                                data[i] = -data[i]; // flip for vacuum reading
                            }
                        }
                    }
                    break;
            }

            return data;
        }

        /// <summary>
        /// Method used to convert Counts to Voltage for conventional waveforms.
        /// </summary>
        /// <param name="channelIndex">is a int value to be used</param>
        /// <param name="count">is a ushort to be used</param>
        /// <returns></returns>
        private float Convert_CountsToVoltage(int channelIndex, ushort count)
        {
            // Counts outside the valid range return NaN or an infinity from ValidateAdcCounts;
            // others use the channel's gain and offset from SignalSweepStart.
            float volts = Single.NaN;
            if (!ValidateAdcCounts(count, out volts))
            {
                return volts;
            }

            switch (channelIndex)
            {
                case 0:
                    volts = (count - m_offset1) * m_gain1;
                    break;
                case 1:
                    volts = (count - m_offset2) * m_gain2;
                    break;
                case 2:
                    volts = (count - m_offset3) * m_gain3;
                    break;
                case 3:
                    volts = (count - m_offset4) * m_gain4;
                    break;
            }
            return volts;
        }

        /// <summary>
        /// Method used to convert the countes to usable voltage form labScope
        /// </summary>
        /// <param name="channelIndex">containts the channel index to use</param>
        /// <param name="count">contians the count to be used in convertion</param>
        /// <returns>retuns usable resistance is a float</returns>
        private float Convert_CountsToOhms(int channelIndex, ushort count)
        {
            // Uses the same per-channel gain and offset as the voltage conversion. For an ohms
            // probe on channel 4, those come from the DSP ohms table chosen in SignalSweepStart.
            float volts = Single.NaN;
            if (!ValidateAdcCounts(count, out volts))
            {
                return volts;
            }

            switch (channelIndex)
            {
                case 0:
                    volts = (count - m_offset1) * m_gain1;
                    break;
                case 1:
                    volts = (count - m_offset2) * m_gain2;
                    break;
                case 2:
                    volts = (count - m_offset3) * m_gain3;
                    break;
                case 3:
                    volts = (count - m_offset4) * m_gain4;
                    break;
            }
            return volts;
        }

        /// <summary>
        /// Method used to convert Counts to Period
        /// </summary>
        /// <param name="channelIndex">is a int value to be used</param>
        /// <param name="count">is a ushort to be used</param>
        /// <returns></returns>
        private float Convert_CountsToPeriod(int channelIndex, ushort count)
        {
            // Applies the multiplier and divisor from Adc_Start, using the channel 2 values for
            // index 1 and the channel 1 values otherwise, then divides by 1,000,000. Example:
            // count 1000 with multiplier 1 and divisor 1 gives 0.001. A count of 0xFFFF or a zero
            // divisor gives NaN.
            float period = (float)count;

            if (count == 0xFFFF)
            {
                return Single.NaN;
            }

            if (channelIndex == 1)
            {
                period *= m_adcStartReturns.arg3_channel2PeriodMultiplier;
                if (m_adcStartReturns.arg4_channel2PeriodDivisor == 0)
                {
                    period = Single.NaN;
                }
                else
                {
                    period /= m_adcStartReturns.arg4_channel2PeriodDivisor;
                    period /= 1000000.0f; // microseconds
                }
            }
            else
            {
                period *= m_adcStartReturns.arg1_channel1PeriodMultiplier;
                if (m_adcStartReturns.arg2_channel1PeriodDivisor == 0)
                {
                    period = Single.NaN;
                }
                else
                {
                    period /= m_adcStartReturns.arg2_channel1PeriodDivisor;
                    period /= 1000000.0f; // microseconds
                }
            }

            return period;
        }

        /// <summary>
        /// Method used to convert Counts to Frequency
        /// </summary>
        /// <param name="channelIndex">is a int value to be used</param>
        /// <param name="count">is a ushort to be used</param>
        /// <returns></returns>
        private float Convert_CountsToFrequency(int channelIndex, ushort count)
        {
            // Inverts the period, so 0.001 gives 1000. A zero period gives NaN, and a NaN period
            // stays NaN.
            float frequency = (float)count;

            if (count == 0xFFFF)
            {
                return Single.NaN;
            }

            frequency = Convert_CountsToPeriod(channelIndex, count);
            if (frequency == 0)
            {
                frequency = Single.NaN;
            }
            else
            {
                frequency = 1 / frequency;
            }

            return frequency;
        }

        /// <summary>
        /// Method used to convert Counts to duty cycle
        /// </summary>
        /// <param name="channelIndex">is a int value to be used</param>
        /// <param name="count">is a ushort to be used</param>
        /// <returns></returns>
        private float Convert_CountsToDuty(int channelIndex, ushort count)
        {
            // Uses the probe's replace factors from m_probeInfo: (count + offset) * mult / div.
            // The duty cycle probe uses 1/100, so 4550 gives 45.5, and MCDWELL_60 uses 3/500, so
            // 5000 gives 30. Counts of 0 or 0xFFFF give NaN, and a zero divisor gives 0.
            float duty = Single.NaN;

            if ((count == 0xFFFF) || (count == 0))
            {
                return Single.NaN;
            }
            else
            {
                duty = (float)((float)count + (float)m_probeInfo.replaceOffset) * m_probeInfo.replaceMult;
                if (m_probeInfo.replaceDiv == 0)
                {
                    duty = 0;
                }
                else
                {
                    duty /= m_probeInfo.replaceDiv;
                }
            }

            return duty;
        }

        /// <summary>
        /// Method used to validate the Adc Counts
        /// </summary>
        /// <param name="counts">is a ushort that contians the counts vlaue</param>
        /// <param name="value">is the the double value out of volts of float type</param>
        /// <returns></returns>
        private bool ValidateAdcCounts(ushort counts, out float value)
        {
            // Returns true, with the count as a float, only for counts from 1 to 4094. 0xFFFF
            // gives NaN, 0 gives negative infinity and 4095 or more gives positive infinity.
            bool retVal = false;
            value = Single.NaN;
            if (counts == m_nonPlot)
            {
                value = Single.NaN;
            }
            else if (counts <= m_adcMinCount)
            {
                value = float.NegativeInfinity;
            }
            else if (counts >= m_adcMaxCount)
            {
                value = float.PositiveInfinity;
            }
            else
            {
                value = (float)counts;
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Method used to determin the channel settings for waveform inputs
        /// </summary>
        /// <param name="channelIndex">is a int value to be used</param>
        /// <param name="m_probeInfo">is struct type of probes that contains information on configuration on how data is visualized and adjusted</param>
        private void ScopeChannelData(int channelIndex, out ProbeInfo m_probeInfo)
        {
            // Starts from defaults (no power, EEPROM correction, amplitude measure, 0 to 4095
            // rails) and overrides them by the channel's probe type; an unlisted type keeps the
            // defaults. Pressure and vacuum probes need power and a 5 V calibration, while the
            // pulse, frequency, duty and dwell probes switch to calculated corrections and rails.
            m_probeInfo.requiresPower                   = NOT_POWERED;
            m_probeInfo.calibrationMethod               = ProbeCalibrationType.PROBE_CALIBRATION_NONE;
            m_probeInfo.optimalADCVoltage               = 0;
            m_probeInfo.usesPulseScale                  = NO_PULSE_SCALE;
            m_probeInfo.correctionSource                = CorrectionSource.CORRECTION_EEPROM;
            m_probeInfo.dspChanFlags                    = DspChanFlags.MSR_AMPLITUDE;

            m_probeInfo.replaceMult                     = 0;
            m_probeInfo.replaceDiv                      = 0;
            m_probeInfo.replaceOffset                   = 0;

            m_probeInfo.railLow                         = RAIL_ADC_LOW;
            m_probeInfo.railHigh                        = RAIL_ADC_HIGH;

            switch (m_scopeSettingsValidation.ProbeTypes[channelIndex])
            {
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20:
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40:
                case TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_NONE;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    break;
                case TraceProbe.TraceProbeType.PROBE_VACUUM_100:
                    m_probeInfo.requiresPower = NEEDS_POWER;
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_5V;
                    m_probeInfo.optimalADCVoltage = 5.0f;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_100:
                    m_probeInfo.requiresPower = NEEDS_POWER;
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_5V;
                    m_probeInfo.optimalADCVoltage = 5.0f;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_500:
                    m_probeInfo.requiresPower = NEEDS_POWER;
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_5V;
                    m_probeInfo.optimalADCVoltage = 5.0f;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    break;
                case TraceProbe.TraceProbeType.PROBE_PRESSURE_5000:
                    m_probeInfo.requiresPower = NEEDS_POWER;
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_5V;
                    m_probeInfo.optimalADCVoltage = 5.0f;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    break;
                case TraceProbe.TraceProbeType.PROBE_IGNITION:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_NONE;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_NONE;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ATS;
                    m_probeInfo.usesPulseScale = USES_PULSE_SCALE;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_FREQUENCY;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_PERIOD;
                    m_probeInfo.railLow = RAIL_CALC_LOW;
                    m_probeInfo.railHigh = RAIL_CALC_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ATS;
                    m_probeInfo.usesPulseScale = USES_PULSE_SCALE;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_PERIOD;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_PW;
                    m_probeInfo.railLow = RAIL_CALC_LOW;
                    m_probeInfo.railHigh = RAIL_CALC_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ATS;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_REPLACE;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_DUTY;
                    m_probeInfo.replaceMult = 1;
                    m_probeInfo.replaceDiv = 100;
                    m_probeInfo.replaceOffset = 0;
                    m_probeInfo.railLow = RAIL_CALC_LOW;
                    m_probeInfo.railHigh = RAIL_CALC_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ATS;
                    m_probeInfo.usesPulseScale = USES_PULSE_SCALE;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_PERIOD;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_INJ_PW;
                    m_probeInfo.railLow = RAIL_CALC_LOW;
                    m_probeInfo.railHigh = RAIL_CALC_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ATS;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_REPLACE;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_DUTY;
                    m_probeInfo.replaceMult = 3;
                    m_probeInfo.replaceDiv = 500;
                    m_probeInfo.replaceOffset = 0;
                    m_probeInfo.railLow = RAIL_CALC_LOW;
                    m_probeInfo.railHigh = RAIL_CALC_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ATS;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_REPLACE;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_DUTY;
                    m_probeInfo.replaceMult = 9;
                    m_probeInfo.replaceDiv = 1000;
                    m_probeInfo.replaceOffset = 0;
                    m_probeInfo.railLow = RAIL_CALC_LOW;
                    m_probeInfo.railHigh = RAIL_CALC_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_OHMS:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ZERO;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    m_probeInfo.railLow = RAIL_DVOM_LOW;
                    m_probeInfo.railHigh = RAIL_DVOM_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_DIODE:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ZERO;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    m_probeInfo.railLow = RAIL_DVOM_LOW;
                    m_probeInfo.railHigh = RAIL_DVOM_HIGH;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ZERO;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AVG;
                    break;
                case TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_ZERO;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_RMS;
                    break;
                case TraceProbe.TraceProbeType.PROBE_DSP_SHUNT_AMPS:
                case TraceProbe.TraceProbeType.PROBE_USER_DEFINED:
                default:
                    m_probeInfo.calibrationMethod = ProbeCalibrationType.PROBE_CALIBRATION_NONE;
                    m_probeInfo.correctionSource = CorrectionSource.CORRECTION_EEPROM;
                    m_probeInfo.dspChanFlags = DspChanFlags.MSR_AMPLITUDE;
                    break;
            }
        }
        #endregion Data Conversion
        #region Thread Functions

        /// <summary>
        /// Method to create and handel the StartThreads Waveform and Digital
        /// </summary>
        protected void StartThreads()
        {
            // Clears the abort and snapshot events, resets the silo counter and the buffer
            // position and size, and starts the sweep. Both workers then start as background
            // threads, so they do not keep the process alive.
            m_eventAbortWaveform.Reset();
            m_eventAbortDigital.Reset();
            m_eventAbortManualSnapshot.Reset();
            m_eventEndManualSnapshot.Reset();

            m_labScopeApi.SiloLvlNum = 0;
            m_bufferPosition = 0;
            m_bufferSize = 0;

            SignalSweepStart();

            m_waveformThread = new Thread(WaveformThread);
            m_waveformThread.Name = "ScopeHardwareDortatro.WaveformThread";
            m_waveformThread.IsBackground = true;
            m_waveformThread.Start();

            m_digitalThread = new Thread(DigitalThread);
            m_digitalThread.Name = "ScopeHardwareDortatro.DigitalThread";
            m_digitalThread.IsBackground = true;
            m_digitalThread.Start();
        }

        /// <summary>
        /// Method used to join and handle the StopThreads Waveform and Digital
        /// </summary>
        protected void StopThreads()
        {
            // Sets EndPointAbort and the abort events, then calls CancelL2H every 50 ms until the
            // waveform thread exits, and joins the digital thread with no limit. The sweep stop
            // afterwards loads the final buffer size and position. It needs StartThreads to have
            // run, since both thread fields are used directly.
            m_labScopeApi.EndPointAbort = true;

            m_eventAbortWaveform.Set();
            m_eventAbortDigital.Set();

            m_labScopeApi.CancelL2H();

            while (m_waveformThread.Join(50) == false)
            {
                m_labScopeApi.CancelL2H();
            }
            m_digitalThread.Join();

            m_labScopeApi.EndPointAbort = false;

            SignalSweepStop();

            m_waveformThread = null;
            m_digitalThread = null;
        }

        /// <summary>
        /// Method to handle if the sector is the second sweep
        /// </summary>
        /// <param name="sweep">is a LabScopeApi.Sweep and is used to evaluate the if statement</param>
        /// <returns>returns a bool</returns>
        internal bool IsSecondSweep(LabScopeApi.Sweep sweep)
        {
            // True for the five fixed sweeps from 200 ms to 5 s; every other sweep gives false.
            bool retVal = false;

            if (((sweep == LabScopeApi.Sweep.Fix5s) ||
                 (sweep == LabScopeApi.Sweep.Fix2s) ||
                 (sweep == LabScopeApi.Sweep.Fix1s) ||
                 (sweep == LabScopeApi.Sweep.Fix500ms) ||
                 (sweep == LabScopeApi.Sweep.Fix200ms)) == true)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Method used to create Thread logic for Waveforms where the event within it are the triggers.
        /// This thread sends/updates backs callback methods to update the UI adjusting graphs and are displayed on the form.
        /// </summary>
        internal void WaveformThread()
        {
            // Sends an empty update first, then waits on abort (index 0) or update (index 1). Each
            // update captures through SignalSweepRun and raises OnUpdateWaveformValues unless an
            // abort arrived in between. A null capture or an exception sets the update event again
            // so the next pass retries. Nothing is captured in multimeter mode or without
            // listeners.
            OnUpdateWaveformValues?.Invoke(this, new WaveformUpdateEventArgs());
            ManualResetEvent[] eventHandles =
            {
                m_eventAbortWaveform,
                m_eventUpdateWaveformValues
            };
            DateTime lastUpdate = DateTime.Now;
            // An update counts as late after two sweep times, so a 1 s sweep gives 2000 ms.
            TimeSpan waveformTimeout = new TimeSpan(0, 0, 0, 0, (int)(m_scopeSettingsValidation.EnumeratedSweepTime * 1000 * 2));

            while (m_eventAbortWaveform.WaitOne(0, false) == false)
            {
                try
                {
                    int waveReqType = WaitHandle.WaitAny(eventHandles);
                    switch (waveReqType)
                    {
                        case 1:
                            m_eventUpdateWaveformValues.Reset();
                            if ((OnUpdateWaveformValues != null) && (m_scopeSettingsValidation.ScopeType != ScopeType.ScopeType_DigitalMeter))
                            {
                                if (m_scopeSettingsValidation.Trig_mode == LabScopeApi.Trig_Mode.Trg_Auto)
                                {
                                    // In Trg_Auto with partial requests, a late update sends an
                                    // empty frame and zeroes the request, so SignalSweepRun
                                    // restores the saved count with a full-sweep maximum.
                                    if (((lastUpdate + waveformTimeout) < DateTime.Now) && (m_adcNumberSamplesRequested != m_adcStartReturns.sweep_res))
                                    {
                                        m_previousAdcNumberSampelsRequested = m_adcNumberSamplesRequested;
                                        m_adcNumberSamplesRequested = 0;
                                        OnUpdateWaveformValues(this, new WaveformUpdateEventArgs());
                                    }
                                }

                                lastUpdate = DateTime.Now;
                                WaveformUpdateEventArgs waveformUpdateArgs = SignalSweepRun();


                                if (waveformUpdateArgs != null)
                                {
                                    if (m_eventAbortWaveform.WaitOne(0, false) == false)
                                    {
                                        OnUpdateWaveformValues(this, waveformUpdateArgs);
                                    }
                                }
                                else
                                {
                                    m_eventUpdateWaveformValues.Set();
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logging.Error("Error Message: ", ex);
                    m_eventUpdateWaveformValues.Set();
                }
            }
        }

        /// <summary>
        /// Method used to create Thread logic for Digital where the event with the code are the triggers.
        /// This thread sends/updates backs callback methods to update the UI updating RPMs, Buffers, and
        /// Digital Events as needed.
        /// </summary>
        internal void DigitalThread()
        {
            // Waits on the abort, digital, RPM and buffer events at indices 0 to 3. Each request
            // resets its event, does its read and raises the matching event; a failed read or an
            // exception sets the event again for a retry. Ignition scopes on an ignition sweep use
            // the kV readout, while lab, graphing and multimeter scopes use DigtalValuesRun.
            ManualResetEvent[] eventHandles =
            {
                m_eventAbortDigital,
                m_eventUpdateDigitalValues,
                m_eventUpdateRpmValues,
                m_eventUpdateBufferValues
            };
            LabScopeApi.GetRpmReturns rpmReturns = new LabScopeApi.GetRpmReturns();
            int rpmMin = 0;
            int rpmMax = 0;
            int rpm = 0;
            float oldPercent = 0.0f;
            while (m_eventAbortDigital.WaitOne(0, false) == false)
            {
                int digitalReqType = WaitHandle.WaitAny(eventHandles);
                switch (digitalReqType)
                {
                    case 1:
                        try
                        {
                            m_eventUpdateDigitalValues.Reset();
                            if (m_scopeSettingsValidation.ScopeType == (ScopeType.ScopeType_IgnitionScope) &&
                                 (m_scopeSettingsValidation.IsIgnitionSweep))
                            {
                                if (OnUpdateIgnitionDigitalValues != null)
                                {
                                    IgnitionDigitalUpdateEventArgs ignitionDigitalUpdateArgs = IgnitionDigitalValuesRun();
                                    if (ignitionDigitalUpdateArgs != null)
                                    {
                                        OnUpdateIgnitionDigitalValues(this, ignitionDigitalUpdateArgs);
                                    }
                                    else
                                    {
                                        m_eventUpdateDigitalValues.Set();
                                    }
                                }
                            }
                            else if ((m_scopeSettingsValidation.ScopeType == ScopeType.ScopeType_LabScope ||
                                      m_scopeSettingsValidation.ScopeType == ScopeType.ScopeType_GraphingMeter ||
                                      m_scopeSettingsValidation.ScopeType == ScopeType.ScopeType_DigitalMeter))
                            {
                                if (OnUpdateDigitalValues != null)
                                {
                                    DigitalUpdateEventArgs digitalUpdateEventArgs = DigtalValuesRun();
                                    if (digitalUpdateEventArgs != null)
                                    {
                                        OnUpdateDigitalValues(this, digitalUpdateEventArgs);
                                    }
                                    else
                                    {
                                        m_eventUpdateDigitalValues.Set();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Error("Error Message: ", ex);
                            m_eventUpdateDigitalValues.Set();
                        }
                        break;
                    case 2:
                        //Update RPM
                        try
                        {
                            m_eventUpdateRpmValues.Reset();
                            if (OnUpdateRpmValues != null)
                            {
                                LabScopeApi.Done_Flag retVal = m_labScopeApi.Get_Rpm(out rpmReturns);
                                if (retVal == LabScopeApi.Done_Flag.Success)
                                {
                                    // RPM values are scaled by the multiplier and truncated: 3000
                                    // raw with 0.25 gives 750.
                                    rpm = (int)(rpmReturns.rpm * m_rpmMultiplier);
                                    rpmMin = (int)(rpmReturns.rpmMin * m_rpmMultiplier);
                                    rpmMax = (int)(rpmReturns.rpmMax * m_rpmMultiplier);
                                    RpmUpdateEventArgs rpmUpdateArgs = new RpmUpdateEventArgs();
                                    rpmUpdateArgs.RpmValueList = new RpmValueList();
                                    rpmUpdateArgs.RpmValueList.Add(new RpmValue(rpm, rpmMin, rpmMax));
                                    OnUpdateRpmValues(this, rpmUpdateArgs);
                                    this.CallbackPeripheralCommunication(true);
                                }
                                else
                                {
                                    if ((retVal == LabScopeApi.Done_Flag.Err_NoData) ||
                                        (retVal == LabScopeApi.Done_Flag.Err_Adc_Dead))
                                    {
                                        this.CallbackPeripheralCommunication(false);
                                        m_eventUpdateRpmValues.Set();
                                    }
                                    else
                                    {
                                        m_eventUpdateRpmValues.Set();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Error("Error Message: ", ex);
                            m_eventUpdateRpmValues.Set();
                        }
                        break;
                    case 3:
                        //Update Buffer
                        try
                        {
                            m_eventUpdateBufferValues.Reset();
                            if (OnUpdateBufferValues != null)
                            {
                                BufferPosition bufferSize = new BufferPosition();
                                BufferPosition bufferMaxSize = new BufferPosition(MaxBufferSize);
                                BufferPosition bufferPosition = new BufferPosition();

                                // Buffer fill is the silo ratio of the maximum: 256 of 1024 is 25
                                // percent, position 32768 of 131072. Once the ratio falls below
                                // the previous one, the buffer counts as full and oldPercent
                                // becomes 100, so the size stays at the maximum for any ratio
                                // below 100 until the thread restarts. A zero denominator reports
                                // an empty buffer.
                                if (m_labScopeApi.SiloLvlDen != 0)
                                {
                                    float percent = (float)m_labScopeApi.SiloLvlNum / m_labScopeApi.SiloLvlDen;
                                    bufferPosition.Value = (uint)(bufferMaxSize.Value * percent);
                                    if (oldPercent > percent)
                                    {
                                        bufferSize.Value = bufferMaxSize.Value;
                                        oldPercent = 100;
                                    }
                                    else
                                    {
                                        bufferSize.Value = bufferPosition.Value;
                                        oldPercent = percent;
                                    }
                                }
                                else
                                {
                                    bufferSize.Value = 0;
                                    bufferPosition.Value = 0;
                                }

                                UpdateBufferValuesEventArgs eventArgs = new UpdateBufferValuesEventArgs(bufferSize, bufferMaxSize, bufferPosition);
                                OnUpdateBufferValues(this, eventArgs);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Error("Error Message: ", ex);
                            m_eventUpdateBufferValues.Set();
                        }
                        break;
                }
            }
        }

        #endregion Thread Functions
        #region Hardware Control Functions

        /// <summary>
        /// Method used to turn off the lab scope.
        /// </summary>
        public void LabScopeOff(bool powerShouldBeOn)
        {
            // With powerShouldBeOn, the channels go to 400 V DC and the ohms selector to Volts
            // before power off. Power off runs even if that fails, and the failure is logged and
            // rethrown as a generic exception. Otherwise power is cut directly.
            if (powerShouldBeOn)
            {
                try
                {
                    m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Yellow, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
                    m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Green, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
                    m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Blue, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
                    m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
                    if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 || m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
                    {
                        m_labScopeApi.Outport_Set(Cpld.DspOhmsScaleM5.Volts);
                    }
                    else
                    {
                        m_labScopeApi.Outport_Set(Cpld.DspOhmsScaleM4.Volts);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Error("Error Message: ", ex);
                    throw new Exception("LabScopeOff: Unexpected Power State");
                }
                finally
                {
                    m_labScopeApi.PowerOff();
                }
            }
            else
            {
                m_labScopeApi.PowerOff();
            }
        }

        /// <summary>
        /// Method used to turn on the lab scope.
        /// </summary>
        public void LabScopeOn()
        {
            // Powers the device and loads its setup in order: hardware type, TEK file, EEPROM
            // calibration bytes, the M4 Dpot setting, EEPROM strings, the auxiliary supply factors
            // used by DoProbeCalibration, firmware version and the ohms calibration list. All
            // channels are then set to 400 V DC with the ohms selector on Volts.
            m_labScopeApi.PowerOn();
            m_labScopeApi.ScopeHardwareType = this.ScopeHardwareType;
            m_labScopeApi.DownloadTEKfile();
            m_labScopeApi.Eeprom.EePromData = EepromReadCalDataBytes();

            if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M4)
            {
                LabScopeApi.DpotSetArguments dpotSetArguments = new LabScopeApi.DpotSetArguments();

                // On M4 only, the Dpot setting read from the EEPROM is written to the device.
                dpotSetArguments.potentiometerSetting8bit = m_labScopeApi.Eeprom.NDPOTSetting();
                this.LabScopeApi.Dpot_Set(dpotSetArguments);
            }

            m_labScopeApi.Eeprom.GetEEpromStrings();
            m_labScopeApi.Eeprom.GetAuxPowerSupplyCalibrationValues(out m_Aux_Offset, out m_Aux_Multiplier, out m_Aux_Divisor);

            m_labScopeApi.Get_ScopeFirmwareVersion();

            ReadEepromCalibrations(m_labScopeApi.Eeprom);

            m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Yellow, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
            m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Green, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
            m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Blue, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
            m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);

            if (m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M5 || m_scopeHardwareType == ScopeHardwareType.ScopeHardwareType_M6)
            {
                m_labScopeApi.Outport_Set(Cpld.DspOhmsScaleM5.Volts);
            }
            else
            {
                m_labScopeApi.Outport_Set(Cpld.DspOhmsScaleM4.Volts);
            }

            // Twice in a row, the lead, mode and each channel's range are switched to the other
            // state and back, ending with the diode connection off, Ohms mode and 400 V DC.
            for (int i = 0; i < 2; i++)
            {
                m_labScopeApi.Outport_Set(Cpld.DmmLeads.ConnectDiodeOn);
                m_labScopeApi.Outport_Set(Cpld.DmmLeads.ConnectDiodeOff);

                m_labScopeApi.Outport_Set(Cpld.DmmMode.Volts);
                m_labScopeApi.Outport_Set(Cpld.DmmMode.Ohms);

                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Yellow, Cpld.ScopeScale.Volts5, Cpld.ScopeCoupling.Dc);
                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Yellow, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Green, Cpld.ScopeScale.Volts5, Cpld.ScopeCoupling.Dc);
                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Green, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Blue, Cpld.ScopeScale.Volts5, Cpld.ScopeCoupling.Dc);
                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Blue, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts5, Cpld.ScopeCoupling.Dc);
                m_labScopeApi.Outport_Set(Cpld.ScopeChannel.Red, Cpld.ScopeScale.Volts400, Cpld.ScopeCoupling.Dc);
            }
        }

        #endregion Hardware Control Functions
        #region EEPROM Access Functions

        /// <summary>
        /// Method used to get ChannelEeporm Values
        /// </summary>
        /// <param name="cpldScale">containts the ScopeScale of cpld for the current channel</param>
        /// <param name="cpldChannel">contains the scope channel</param>
        /// <param name="nZeroOffset">nZeroOffset the zero out</param>
        /// <param name="nMaxRef">the current max Reference</param>
        private void GetChannelEepromValues(Cpld.ScopeScale cpldScale,
                                            Cpld.ScopeChannel cpldChannel,
                                            out ushort nZeroOffset,
                                            out ushort nMaxRef)
        {
            // Translates the CPLD channel and scale into EEPROM enums and reads the zero offset
            // and maximum reference; an unmapped channel or scale throws.
            MethodBase mb = new StackFrame().GetMethod();
            Eeprom.channel channel;
            switch (cpldChannel)
            {
                case Cpld.ScopeChannel.Yellow: channel = Eeprom.channel.Yellow; break;
                case Cpld.ScopeChannel.Green: channel = Eeprom.channel.Green; break;
                case Cpld.ScopeChannel.Blue: channel = Eeprom.channel.Blue; break;
                case Cpld.ScopeChannel.Red: channel = Eeprom.channel.Red; break;
                default: throw new Exception(mb?.ToString() + " Invalid cpldChannel");
            }
            Eeprom.channel_scale scale;
            switch (cpldScale)
            {
                case Cpld.ScopeScale.Volts1: scale = Eeprom.channel_scale._1V; break;
                case Cpld.ScopeScale.Volts2: scale = Eeprom.channel_scale._2V; break;
                case Cpld.ScopeScale.Volts5: scale = Eeprom.channel_scale._5V; break;
                case Cpld.ScopeScale.Volts10: scale = Eeprom.channel_scale._10V; break;
                case Cpld.ScopeScale.Volts20: scale = Eeprom.channel_scale._20V; break;
                case Cpld.ScopeScale.Volts50: scale = Eeprom.channel_scale._50V; break;
                case Cpld.ScopeScale.Volts100: scale = Eeprom.channel_scale._100V; break;
                case Cpld.ScopeScale.Volts200: scale = Eeprom.channel_scale._200V; break;
                case Cpld.ScopeScale.Volts400: scale = Eeprom.channel_scale._400V; break;
                default: throw new Exception(mb?.ToString() + " Invalid cpldScale");
            }

            this.m_labScopeApi.Eeprom.ScopeChannelCalibration(channel, scale, out nZeroOffset, out nMaxRef);
        }

        /// <summary>
        /// Method used to get ChannelEeporm Values for M4
        /// </summary>
        /// <param name="dspOhmsScale">is a Cpld DspScale</param>
        /// <param name="cpldChannel">is a Cpld ScopeChannel</param>
        /// <param name="nZeroOffset">is a ushort</param>
        /// <param name="nMaxRef">is a ushort</param>
        private void GetDspOhmsEepromValues(Cpld.DspOhmsScaleM4 dspOhmsScale, Cpld.ScopeChannel cpldChannel, out ushort nZeroOffset, out ushort nMaxRef)
        {
            // M4 ohms scales map one to one onto the six EEPROM DSP ohms entries.
            MethodBase mb = new StackFrame().GetMethod();
            Eeprom.dsp_ohm_scale eepromOhmsScale;
            switch (dspOhmsScale)
            {
                case Cpld.DspOhmsScaleM4.Ohms50: eepromOhmsScale = Eeprom.dsp_ohm_scale._50_Ohms; break;
                case Cpld.DspOhmsScaleM4.Ohms1k: eepromOhmsScale = Eeprom.dsp_ohm_scale._1k_Ohms; break;
                case Cpld.DspOhmsScaleM4.Ohms10k: eepromOhmsScale = Eeprom.dsp_ohm_scale._10k_Ohms; break;
                case Cpld.DspOhmsScaleM4.Ohms100k: eepromOhmsScale = Eeprom.dsp_ohm_scale._100k_Ohms; break;
                case Cpld.DspOhmsScaleM4.Ohms1M: eepromOhmsScale = Eeprom.dsp_ohm_scale._1M_Ohms; break;
                case Cpld.DspOhmsScaleM4.Ohms10M: eepromOhmsScale = Eeprom.dsp_ohm_scale._10M_Ohms; break;
                default: throw new Exception(mb?.ToString() + " Invalid DspOhmsScaleM4");
            }

            this.m_labScopeApi.Eeprom.DspOhmsCalibrationValues(eepromOhmsScale, out nZeroOffset, out nMaxRef);
        }

        /// <summary>
        /// Method used to get ChannelEeporm Values for M5
        /// </summary>
        /// <param name="dspOhmsScale">is a Cpld DspScale</param>
        /// <param name="cpldChannel">is a Cpld ScopeChannel</param>
        /// <param name="nZeroOffset">is a ushort</param>
        /// <param name="nMaxRef">is a ushort</param>
        private void GetDspOhmsEepromValues(Cpld.DspOhmsScaleM5 dspOhmsScale, Cpld.ScopeChannel cpldChannel, out ushort nZeroOffset, out ushort nMaxRef)
        {
            // M5/M6 scales reuse the same six EEPROM entries in order, so Ohms40 reads the
            // _50_Ohms entry and Ohms4M reads the _10M_Ohms entry.
            MethodBase mb = new StackFrame().GetMethod();
            Eeprom.dsp_ohm_scale eepromOhmsScale;
            switch (dspOhmsScale)
            {
                case Cpld.DspOhmsScaleM5.Ohms40: eepromOhmsScale = Eeprom.dsp_ohm_scale._50_Ohms; break;
                case Cpld.DspOhmsScaleM5.Ohms400: eepromOhmsScale = Eeprom.dsp_ohm_scale._1k_Ohms; break;
                case Cpld.DspOhmsScaleM5.Ohms4k: eepromOhmsScale = Eeprom.dsp_ohm_scale._10k_Ohms; break;
                case Cpld.DspOhmsScaleM5.Ohms40k: eepromOhmsScale = Eeprom.dsp_ohm_scale._100k_Ohms; break;
                case Cpld.DspOhmsScaleM5.Ohms400k: eepromOhmsScale = Eeprom.dsp_ohm_scale._1M_Ohms; break;
                case Cpld.DspOhmsScaleM5.Ohms4M: eepromOhmsScale = Eeprom.dsp_ohm_scale._10M_Ohms; break;
                default: throw new Exception(mb?.ToString() + " Invalid DspOhmsScaleM5");
            }

            this.m_labScopeApi.Eeprom.DspOhmsCalibrationValues(eepromOhmsScale, out nZeroOffset, out nMaxRef);
        }

        /// <summary>
        /// Method used to Read CalData Bytes
        /// </summary>
        /// <returns>returns ByteArray converted to Uint</returns>
        private byte[] EepromReadCalDataBytes()
        {
            // Reads the calibration block in chunks no larger than the transfer limit: 300 bytes
            // with a 64-byte limit reads 64, 64, 64, 64 and 44 bytes from consecutive addresses. A
            // null or short chunk throws, and any failure is logged and rethrown as a generic
            // failure.
            MethodBase mb = new StackFrame().GetMethod();
            try
            {
                byte[] bytesToRead = new byte[m_labScopeApi.Eeprom.CalDataNumberOfBytes];

                int offset = 0; // 0-based offset
                int numberOfBytesToRead = 0;

                while (offset < bytesToRead.Length)
                {
                    // split into chunks
                    numberOfBytesToRead = bytesToRead.Length - offset; // 0-based offset
                    if (numberOfBytesToRead > m_labScopeApi.EzScopeApi.EepromMaximumNumberOfBytesPerTransfer)
                    {
                        numberOfBytesToRead = m_labScopeApi.EzScopeApi.EepromMaximumNumberOfBytesPerTransfer;
                    }

                    ushort address = (ushort)(m_labScopeApi.Eeprom.CalDataAddress + offset);

                    byte[] readBytes = m_labScopeApi.EzScopeApi.EepromRead(address, numberOfBytesToRead);

                    if (readBytes == null || readBytes.Length != numberOfBytesToRead)
                    {
                        throw new Exception(mb?.ToString() + " readBytes.Length != numberOfBytesToRead");
                    }

                    for (int i = 0; i < readBytes.Length; i++)
                    {
                        bytesToRead[i + offset] = readBytes[i];
                    }
                    offset += numberOfBytesToRead;
                }
                return bytesToRead;
            }
            catch (Exception ex)
            {
                Logging.Error("Error Message: ", ex);
                throw new Exception(mb?.ToString() + " failed");
            }
        }

        #endregion EEPROM Access Functions
    }
}
