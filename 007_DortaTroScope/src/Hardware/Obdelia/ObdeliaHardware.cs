using System;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Common.Library.Exceptions;
using System.Collections.ObjectModel;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Hardware.Obdelia
{
	/// <summary>
	/// The hardware
	/// </summary>
	class ObdeliaHardware
	{
		/// <summary>
		/// Called when the active status of a peripheral changes
		/// </summary>
		/// <param name="isActivate"></param>
		public delegate void ActivateStatusChange(bool isActivate);
		/// <summary>
		/// Raised only through IsActivated; with no subscribers nothing happens.
		/// </summary>
		public event ActivateStatusChange OnActivateStatusChange;

		/// <summary>
		/// Callbacks
		/// </summary>
		private ICallbacks m_callbacks = null;

		/// <summary>
		/// The settings
		/// </summary>
		private ObdeliaSettings m_obdeliaSettings = null;

		/// <summary>
		/// The commands
		/// </summary>
		private ObdeliaCommands m_commands = null;

		/// <summary>
		/// True => Playing
		/// </summary>
		private bool m_playing = false;

		/// <summary>
		/// True => Recording
		/// </summary>
		private bool m_recording = false;

		// Used to properly restart the recording if the manual threshold was called for
		private bool m_thresholdWasRecordingPrior = false;
		/// <summary>
		/// Holds the settings object itself, not a copy, so StopThreshold restores the exact
		/// instance that was active before.
		/// </summary>
		private ObdeliaSettings m_thresholdPriorSettings = null;

		/// <summary>
		/// Slow sweep index
		/// </summary>
		private uint m_slowSweepIndex = 0;

		/// <summary>
		/// Flag to indicate reset
		/// </summary>
		private bool m_resetSlowSweepIndex = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public ObdeliaHardware()
		{
			m_commands = new ObdeliaCommands();
		}

		#region Open/Close

		/// <summary>
		/// Open the hardware
		/// </summary>
		/// <returns>True => Success</returns>
		public bool Open()
		{
			bool retVal = false;
			if (m_commands != null) {
				retVal = m_commands.Open();
			}

			return retVal;
		}

		/// <summary>
		/// Close the hardware
		/// </summary>
		public void Close()
		{
			if (m_commands != null) {
				m_commands.Close();
			}
		}

		/// <summary>
		/// Returns true if the hardware is open
		/// </summary>
		/// <returns></returns>
		public bool IsOpen()
		{
			if (m_commands == null) {
				return false;
			}

			return m_commands.IsOpen();
		}

		#endregion

		#region Recording

		/// <summary>
		/// Start recording
		/// </summary>
		/// <returns>0 => Success</returns>
		public int StartRecording()
		{
			int retVal = -1;
			if (m_commands != null) {
				m_slowSweepIndex = 0;
				retVal = m_commands.StartRecording(m_obdeliaSettings);
				if (retVal == 0) {
					m_recording = true;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Stop recording
		/// </summary>
		/// <returns></returns>
		public int StopRecording()
		{
			int retVal = -1;
			if (m_commands != null) {
				retVal = m_commands.StopRecording();
				if (retVal == 0) {
					m_recording = false;
					// Meter mode has no frame to align, so the buffer position is left alone.
					if (m_obdeliaSettings.ScopeType != ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_DigitalMeter) {
						// When restarting the recording, make sure that all of the 1500 points are from the new recording
						uint m_numDataPoints = m_commands.NumberOfDataPointsStored;
						// Fewer points than one frame: start from the buffer's beginning.
						// Otherwise pull the position back so a full frame ends at the last stored
						// point, e.g. 4000 stored, frame 1500, position 3000 becomes 2500.
						if (m_numDataPoints < FrameSize) {
							m_commands.BufferPosition = 0;
						} else if (m_numDataPoints < (m_commands.BufferPosition + FrameSize)) {
							m_commands.BufferPosition = m_numDataPoints - FrameSize;
						}
					}
				} else {
					m_recording = false;
				}
			}

			return retVal;
		}

		#endregion

		#region Playback

		/// <summary>
		/// Start playback
		/// </summary>
		public void StartPlaying()
		{
			m_playing = true;
		}

		/// <summary>
		/// Stop playback
		/// </summary>
		public void StopPlaying()
		{
			m_playing = false;
		}

		#endregion

		#region Buffer Commands

		/// <summary>
		/// Get the buffer state
		/// </summary>
		/// <param name="position">The start of the buffer</param>
		/// <param name="filled">The number of points stored in the buffer</param>
		/// <param name="size">The size of the buffer</param>
		/// <returns>0 => Succcess</returns>
		public int GetBufferValues(ref uint position, ref uint filled, ref uint size)
		{
			int retVal = -1;
			if (m_commands != null) {
				retVal = m_commands.GetBufferValues(ref position, ref filled, ref size);
				// While recording, the size reported is forced to the full buffer capacity, since
				// the device may still be filling it.
				if ((retVal == 0) && (IsRecording) && size != m_commands.MaxBufferSize) {
					size = m_commands.MaxBufferSize;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Heartbeat to ensure mmarcom link is good
		/// Call this when there are no other BitFlash hardware calls
		/// </summary>
		/// <returns>0 => Succcess</returns>
		public int Heartbeat()
		{
			if (m_commands == null) {
				return -1;
			}
			return m_commands.Heartbeat();
		}

		/// <summary>
		/// Reset the partial waveform index
		/// </summary>
		public void ResetPartialWaveform()
		{
			m_resetSlowSweepIndex = true;
		}

		#endregion

		#region Miscellaneous Commands

		public void StartSnapshot()
		{
			if (m_commands != null) {
				m_commands.StartSnapshot();
			}
		}


		#endregion

		#region Digital Values Command

		/// <summary>
		/// Get the digital values
		/// </summary>
		/// <param name="list">The list of values</param>
		/// <returns>0 => Success</returns>
		public int GetDigitalValues(out DigitalValueList list)
		{
			int retVal = -1;
			
			list = null;
			if (m_commands != null) {
    			float sample1, max1, min1;
    			float sample2, max2, min2;

    			// The out parameters come back min, max, sample per channel, matching the order
    			// DigitalValue expects below after reordering.
    			retVal = m_commands.GetDigitalValues(out min1, out max1, out sample1, out min2, out max2, out sample2);
    			if (retVal == 0) {
    				float upper1 = m_obdeliaSettings.ChannelSoftwareScale1;
    				float upper2 = m_obdeliaSettings.ChannelSoftwareScale2;
    				// Limits are symmetric about zero, e.g. a scale of 50 gives -50 to 50.
    				float lower1 = -upper1;
    				float lower2 = -upper2;

    				list = new DigitalValueList();
    				if (list != null) {
						DigitalValue value = new DigitalValue(new TraceId(1), sample1, min1, max1, upper1, lower1, upper1, lower1, m_obdeliaSettings.ChannelPrecision1);
						list.Add(value);

						value = new DigitalValue(new TraceId(2), sample2, min2, max2, upper2, lower2, upper2, lower2, m_obdeliaSettings.ChannelPrecision2);
						list.Add(value);
					}
				}
			}

			return retVal;
		}

		#endregion

		#region Waveform Commands

		/// <summary>
		/// Get the waveforms
		/// </summary>
		/// <param name="liveData">True => Get live data only</param>
		/// <param name="bulk">True => Get bulk data</param>
		/// <param name="list">The waveforms</param>
		/// <returns>0 => Success</returns>
		public int GetWaveforms(bool liveData, bool bulk, out WaveformList list)
		{
			int retVal = -1;
			
			list = null;
			if (m_commands != null) {
				// Get the required number of points per transfer
				uint onceFrameSize = FrameSize;
				// Bulk reads ask for several frames at once; the first read is always one frame.
				uint multipleFrameSize = bulk ? BulkFrameSize : FrameSize;

				// Cannot reset the slow sweep index until we are sure that the hardware is no longer using it
				if (m_resetSlowSweepIndex) {
					m_slowSweepIndex = 0;
					m_resetSlowSweepIndex = false;
				}
				
				// Reduce the number of points required to account for the actual receive buffer
				if (m_recording) {
					// Only the part of the sweep still missing is requested, e.g. frame 1500 with
					// 600 already received asks for 900. The index must stay below the frame size
					// or the unsigned subtraction wraps.
					multipleFrameSize -= m_slowSweepIndex;
				}

				// Get the data 
				float[] waveform1, waveform2;
				bool displayTriggerFound;
				retVal = m_commands.GetWaveform(liveData, onceFrameSize, multipleFrameSize, out waveform1, out waveform2, out displayTriggerFound);
				if (retVal == 0) {
					list = new WaveformList();
					if (list != null) {
						list.DisplayTriggerFound = displayTriggerFound;
						list.IsIgnitionWaveform = false;

						if (waveform1 != null) {
							Waveform waveform = new Waveform();
							waveform.IndexOfPartialWaveform = new BufferPosition(m_slowSweepIndex);
							waveform.LowLimit = float.MinValue;
							waveform.HighLimit = float.MaxValue;
							waveform.NumberPointsPerSweep = new BufferPosition(FrameSize);
							waveform.Points = waveform1;
							waveform.Precision = m_obdeliaSettings.ChannelPrecision1;
							waveform.TraceId = new TraceId(1);

							list.Add(waveform);
						}

						if (waveform2 != null) {
							Waveform waveform = new Waveform();
							waveform.IndexOfPartialWaveform = new BufferPosition(m_slowSweepIndex);
							waveform.LowLimit = float.MinValue;
							waveform.HighLimit = float.MaxValue;
							waveform.NumberPointsPerSweep = new BufferPosition(FrameSize);
							waveform.Points = waveform2;
							waveform.Precision = m_obdeliaSettings.ChannelPrecision2;
							waveform.TraceId = new TraceId(2);

							list.Add(waveform);
						}
					}

					// Determine where to fill in the next time around
					if (m_recording) {
						int amount = 0;
						if (waveform1 != null) {
							amount = waveform1.Length;
						} else if (waveform2 != null) {
							amount = waveform2.Length;
						}

						// Advances by the length of whichever channel returned data; channel 1
						// wins when both are present.
						m_slowSweepIndex += (uint)amount;
						// Wraps to zero once a full sweep has been collected so the next read
						// starts a new sweep.
						if (m_slowSweepIndex >= m_obdeliaSettings.GetSweep().NumberOfPointsPerSweep) {
							m_slowSweepIndex = 0;
						}
					}
				}
			}

			return retVal;
		}

		#endregion

		#region Threshold Commands

		/// <summary>
		/// Reset the digital min and max
		/// </summary>
		/// <returns>0 => Success</returns>
		public int ResetDigitalMinMax()
		{
			int retVal = -1;
			if (m_commands != null) {
				retVal = m_commands.ResetDigitalMinMax();
			}

			return retVal;
		}

		/// <summary>
		/// Start the manual threshold
		/// </summary>
		/// <returns>True => Success</returns>
		public bool StartThreshold()
		{
			bool retVal = false;

			if (m_commands != null) {
				// Stop the recording if necessary
				m_thresholdWasRecordingPrior = this.IsRecording;
				if (m_thresholdWasRecordingPrior) {
					StopRecording();
				}

				// Copy all of the settings, forcing necessary changes
				m_thresholdPriorSettings = m_obdeliaSettings;
				// A copy is edited so the user's settings stay intact and can be restored
				// afterwards.
				m_obdeliaSettings = new ObdeliaSettings(m_thresholdPriorSettings);
				m_obdeliaSettings.ChannelProbe1 = ObdeliaSettings.ObdeliaChannelProbe.ObdeliaChannelProbe_AD_TestLead;
				// Channel 1 is forced to the test lead at scale 50, DC, glitch capture on and zero
				// threshold for the manual threshold run.
				m_obdeliaSettings.ChannelSoftwareScale1 = 50;
				m_obdeliaSettings.ChannelCoupling1 = ObdeliaSettings.ObdeliaChannelCoupling.ObdeliaChannelCoupling_DC;
				m_obdeliaSettings.ChannelGlitchCapture1 = ObdeliaSettings.ObdeliaChannelGlitchCapture.ObdeliaChannelGlitchCapture_On;
				m_obdeliaSettings.ChannelThresholdLevel1 = 0.0f;

				// Start recording
				m_commands.StartRecording(m_obdeliaSettings);

				// Callbacks
				if (m_callbacks != null) {
					EventArgs args = new EventArgs();
					m_callbacks.CallbackStartManualThreshold(args);
				}
			}

			// Always returns false; callers cannot use the result to detect success.
			return retVal;
		}

		/// <summary>
		/// Stop the manual threshold
		/// </summary>
		/// <returns>True => Success</returns>
		public bool StopThreshold()
		{
			bool retVal = false;

			if (m_commands != null) {
				// Stop recording
				m_commands.StopRecording();

				// Restore the settings
				m_obdeliaSettings = m_thresholdPriorSettings;

				// Restart the recording if it was running when the Stop the manual threshold was called.
				if (m_thresholdWasRecordingPrior) {
					StartRecording();
				}

				// Callbacks
				if (m_callbacks != null) {
					EventArgs args = new EventArgs();
					m_callbacks.CallbackStopManualThreshold(args);
				}
			}

			return retVal;
		}

		#endregion

		#region Auto Scale Command

		/// <summary>
		/// Find the best scale
		/// </summary>
		/// <param name="channelId">The channel to do this for</param>
		/// <param name="min">The minimum seen</param>
		/// <param name="max">The maximum seen</param>
		/// <returns>The scale</returns>
		public ObdeliaScale FindBestScale(ObdeliaSettings.ObdeliaChannelId channelId, out float min, out float max)
		{
			ObdeliaScale scale = null;
			min = 0.0f;
			max = 0.0f;

			// Ensure we have enough info to do this
			if (m_obdeliaSettings != null) {
				// Determine the auto scale for the voltmeter and labscope
				if (m_obdeliaSettings.ScopeType == ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_DigitalMeter) {
					scale = m_obdeliaSettings.GetScale(channelId);
					if (scale != null) {
						min = 0.0f;
						max = (float)scale.Value;
					}
				} else if (m_commands != null) {
					// Make sure the recording is stopped
					if (m_recording) {
    					// The recording flag is left set so the user's recording is restarted with
    					// the original settings at the end.
    					m_commands.StopRecording();
					}

					// Copy the settings
					ObdeliaSettings tempSettings = new ObdeliaSettings(m_obdeliaSettings);

					// Get the list of scales we will search through
					ReadOnlyCollection<ObdeliaScale> collection = tempSettings.GetScaleList(channelId);

					// Ensure that the scope type is lab scope
					tempSettings.ScopeType = ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_LabScope;

					// Force the sweep to 200ms
					tempSettings.SweepHardware = ObdeliaSweep.ObdeliaSweepHardware.ObdeliaSweepHardware_200ms;

					// Set the number of times we need to grab a waveform
					// The last waveform grabbed can be incorrect because it was grabed right after the scale was changed
					int numberOfTries = 4;

					// Force the trigger to be none and automatic for the auto scale feature
					if(tempSettings.TriggerSource != ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_None) {
						tempSettings.TriggerSource = ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_None;
						tempSettings.TriggerMode = ObdeliaSettings.ObdeliaTriggerMode.ObdeliaTriggerMode_Automatic;
						tempSettings.TriggerSlope = ObdeliaSettings.ObdeliaTriggerSlope.ObdeliaTriggerSlope_Rising;
						tempSettings.TriggerLevel = 0.0f;
						tempSettings.TriggerDelay = 0.0f;
					}

					// Initialize
					min = float.NegativeInfinity;
					// If even the first scale fails, the last scale is returned with these
					// infinite bounds.
					max = float.PositiveInfinity;
					// Scales are tried from the last entry of the list down; the loop stops at the
					// first scale whose peaks no longer fit or that reads NaN, keeping the last
					// that fitted.
					scale = collection[collection.Count - 1];
					for (int i = collection.Count - 1; i >= 0; i--) {
						// Set the probe gain
						float upper = collection[i].Value;
						if (channelId == ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1) {
							tempSettings.ChannelSoftwareScale1 = collection[i].Value;
						} else {
							tempSettings.ChannelSoftwareScale2 = collection[i].Value;
						}

						// Restart the recording
						m_commands.StartRecording(tempSettings);

						bool once = true;
						uint points = (uint)tempSettings.GetSweep().NumberOfPointsPerSweep;

						// Get the waveforms the required number of times
						float[] waveform1, waveform2;
						bool displayTriggerFound;
						for (int j = 0; j < numberOfTries; j++) {
							m_commands.GetWaveform(once, points, points, out waveform1, out waveform2, out displayTriggerFound);
						}

						// Determine the peaks
						float sample1, max1, min1;
						float sample2, max2, min2;
						m_commands.GetDigitalValues(out min1, out max1, out sample1, out min2, out max2, out sample2);
						m_commands.StopRecording();

						float tempMax, tempMin;
						if (channelId == ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1) {
							tempMax = max1;
							tempMin = min1;
						} else {
							tempMax = max2;
							tempMin = min2;
						}

						// Determine if this scale is acceptable
						if (float.IsNaN(tempMax) || float.IsNaN(tempMin)) {
							break;
						} else if (Math.Abs(tempMax) < upper && Math.Abs(tempMin) < upper) {
							scale = collection[i];
							min = tempMin;
							max = tempMax;
						} else {
							break;
						}
					}

					// Ensure that recording is restarted if necessary
					if (m_recording) {
						m_commands.StartRecording(m_obdeliaSettings);
					}
				}
			}

			return scale;
		}

		#endregion

		#region Conversion Commands

		/// <summary>
		/// Convert the percent after to seconds
		/// </summary>
		/// <param name="percentAfter">The percent after</param>
		/// <returns>Seconds after</returns>
		public float ConvertPercentAfterToSeconds(int percentAfter)
		{
			float timeAfter = 0.0f;

			if (m_obdeliaSettings != null && m_commands != null) {
				ObdeliaSweep sweep = m_obdeliaSettings.GetSweep();
				if (sweep != null) {
					// Percent of the buffer becomes a point count, then seconds via the sweep's
					// seconds per point. E.g. 25% of a 6000-point buffer is 1500 points; with a
					// sweep of 0.2 s over 1500 points that gives 0.2 s. The long multiply avoids
					// int overflow.
					timeAfter = (int)((percentAfter * (long)m_commands.MaxBufferSize) / 100L) * sweep.Value / sweep.NumberOfPointsPerSweep;
				}
			}

			return timeAfter;
		}

		#endregion

		#region Reprogram Commands

		/// <summary>
		///   GUID of firmware files compressed in a stream <see cref="PeripheralReprogrammingFile" />
		/// </summary>
		/// <param name="forceDownloadOfAllFiles">if true, this will force the download of the labscope firmware even if the versions match</param>
		/// <returns>A peripheral reprogramming file object</returns>
		public PeripheralReprogrammingFile GetFilesToReprogram(bool forceDownloadOfAllFiles)
		{
			PeripheralReprogrammingFile file = null;

			if (m_commands != null) {
				file = m_commands.GetFilesToReprogram(forceDownloadOfAllFiles);
			}

			return file;
		}

		/// <summary>
		/// Place hardware into bootloader mode and run.
		/// </summary>
		/// <returns>True => Success</returns>
		public bool Reprogram()
		{
			return m_commands.Reprogram();
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Called when active status is change for the peripheral (has a paramter indicating if the device has become active or inactive)
		/// </summary>
		public void IsActivated(bool isActivate)
		{
			if (OnActivateStatusChange != null) {
				OnActivateStatusChange.Invoke(isActivate);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Set/Get the callbacks
		/// </summary>
		public ICallbacks Callbacks {
			set {
				m_callbacks = value;
				// Commands must be non-null here; the constructor always creates them.
				m_commands.Callbacks = value;
			}
		}

		/// <summary>
		/// Get the buffer size
		/// </summary>
		public uint BufferSize {
			get {
				uint retVal = 0;
				if (m_commands != null) {
					retVal = m_commands.BufferSize;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Get the number of points stored
		/// </summary>
		public uint NumberOfDataPointsStored {
			get {
				uint retVal = 0;
				if (m_commands != null) {
					retVal = m_commands.NumberOfDataPointsStored;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Get/Set the buffer position
		/// </summary>
		public uint BufferPosition {
			get {
				uint retVal = 0;
				if (m_commands != null) {
					retVal = m_commands.BufferPosition;
				}
				return retVal;
			}
			set {
				if (m_commands != null) {
					m_commands.BufferPosition = value;
				}
			}
		}

		/// <summary>
		/// Get the frame size
		/// </summary>
		public uint FrameSize {
			get {
				uint retVal = 0;
				if (m_obdeliaSettings != null) {
					ObdeliaSweep sweep = m_obdeliaSettings.GetSweep();
					if (sweep != null) {
						retVal = (uint)sweep.NumberOfPointsPerSweep;
					}
				}
				return retVal;
			}
			// The frame size follows the sweep in the settings; assignments are ignored.
			set { }
		}

		/// <summary>
		/// Get the size of the bulk frame data
		/// </summary>
		public uint BulkFrameSize {
			get { return FrameSize * (uint)m_commands.BulkReadMultiplier; }
		}

		/// <summary>
		/// Get the firmware version
		/// </summary>
		public string FirmwareVersion {
			get {
				string retVal = "";
				if (m_commands != null) {
					retVal = m_commands.FirmwareVersion;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Get the hardware version
		/// </summary>
		public string HardwareVersion {
			get {
				string retVal = "";
				if (m_commands != null) {
					retVal = m_commands.HardwareVersion;
				}
				return retVal;
			}
		}

		/// <summary>
		/// True => Recording
		/// </summary>
		public bool IsRecording {
			get { return m_recording; }
		}

		/// <summary>
		/// True => Playback
		/// </summary>
		public bool IsPlaying {
			get { return m_playing; }
		}

		/// <summary>
		/// Get/Set the settings
		/// </summary>
		public ObdeliaSettings ObdeliaSettings {
			get { return m_obdeliaSettings; }
			set {
				// Force a restart when the sweep rate changes
				if (m_recording) {
					if (m_commands != null) {
    					// Stop the current recording
						int retVal = m_commands.StopRecording();
						if (retVal != 0) {
							// Settings are not replaced when stopping fails, so the old settings
							// stay in force.
							throw new CommunicationException("No communication with DAQ");
						}
					}
				}

				// Record the new settings
				m_obdeliaSettings = value;

				// Force the waveform to clear and restart the recording
				if (m_recording && m_commands != null) {
					WaveformUpdateEventArgs args = new WaveformUpdateEventArgs();
					// Clears the displayed waveform before recording restarts with the new
					// settings; needs callbacks to be set.
					if (m_callbacks != null) {
						m_callbacks.CallbackUpdateWaveforms(args);
					}
					// A new sweep starts from the first point, so any partial sweep is discarded.
					m_slowSweepIndex = 0;

					if (m_commands.StartRecording(m_obdeliaSettings) != 0) {
						throw new System.Exception("ObdeliaHardware::ObdeliaSettings - StartRecording error");
					}
				}
			}
		}

		/// <summary>
		/// True => Normal triggering on 1st chanel
		/// </summary>
		public bool IsTriggerNormal {
			get {
				bool retVal = false;
				// True only for lab scope mode with a trigger source and normal mode.
				if ((m_obdeliaSettings.ScopeType == ObdeliaSettings.ObdeliaScopeType.ObdeliaScopeType_LabScope) && (m_obdeliaSettings.TriggerSource != ObdeliaSettings.ObdeliaTriggerSource.ObdeliaTriggerSource_None) && (m_obdeliaSettings.TriggerMode == ObdeliaSettings.ObdeliaTriggerMode.ObdeliaTriggerMode_Normal)) {
					retVal = true;
				}
				return retVal;
			}
		}

		/// <summary>
		/// The leads resistance in Ohms
		/// </summary>
		public float[] OhmsLeadResistances {
			get { return m_commands.OhmsLeadResistances; }
			set { m_commands.OhmsLeadResistances = value; }
		}

		/// <summary>
		/// Voltage offset for diode measurements
		/// </summary>
		public float DiodeVoltageOffset {
			get { return m_commands.DiodeVoltageOffset; }
			set { m_commands.DiodeVoltageOffset = value; }
		}

		/// <summary>
		/// Offsets for pressure measurements
		/// </summary>
		public float[] PressureVacuumOffsets1 {
			get { return m_commands.PressureVacuumOffsets1; }
			set { m_commands.PressureVacuumOffsets1 = value; }
		}

		/// <summary>
		/// Offsets for pressure measurements
		/// </summary>
		public float[] PressureVacuumOffsets2 {
			get { return m_commands.PressureVacuumOffsets2; }
			set { m_commands.PressureVacuumOffsets2 = value; }
		}

		/// <summary>
		/// Enable/Disable the beeper
		/// </summary>
		public bool EnableBeeper {
			get { return m_commands.EnableBeeper; }
			set { m_commands.EnableBeeper = value; }
		}
		#endregion
	}
}
