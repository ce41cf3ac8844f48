using Dortatro.Scope.Common.Library;

namespace Dortatro.Scope.Hardware.Obdelia
{
	class ObdeliaManualThreadholdThread : UpdateThread
	{
		/// <summary>
		/// The hardware
		/// </summary>
		private ObdeliaHardware m_hardware = null;

		/// <summary>
		/// The callbacks to the class above
		/// </summary>
		private ICallbacks m_callbacks = null;

		/// <summary>
		/// The channel ID
		/// </summary>
		private ObdeliaSettings.ObdeliaChannelId m_channelId = ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1;

		/// <summary>
		/// Constructor
		/// </summary>
		public ObdeliaManualThreadholdThread()
		{
			// Change the update interval
			TimerInterval = 1000;
		}

		#region Set Properties

		/// <summary>
		/// Set the hardware
		/// </summary>
		public ObdeliaHardware Hardware {
			set { m_hardware = value; }
		}

		/// <summary>
		/// Set the channel ID
		/// </summary>
		public ObdeliaSettings.ObdeliaChannelId Channel {
			set { m_channelId = value; }
		}

		/// <summary>
		/// Set the callbacks
		/// </summary>
		public ICallbacks Callbacks {
			set { m_callbacks = value; }
		}

		#endregion

		/// <summary>
		/// Overridden update
		/// </summary>
		protected override void Update()
		{
			if (m_hardware != null) {
				DigitalValue value = null;

				// Reset the digital max and min meter values
				m_hardware.ResetDigitalMinMax();

				// Get the update data
				bool once = true;
				bool bulk = false;
				WaveformList list;
				// The waveform read drives the device so the digital values that follow are
				// current; the list itself is not used.
				m_hardware.GetWaveforms(once, bulk, out list);

				// Get the min or max values
				DigitalValueList values;
				if (m_hardware.GetDigitalValues(out values) == 0) {
					if (values != null) {
						switch (m_channelId) {
							case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_1: {
								// Lookup by trace id; trace 1 and 2 match the ids built in
								// GetDigitalValues.
								value = values[new TraceId(1)];
								break;
							}
							case ObdeliaSettings.ObdeliaChannelId.ObdeliaChannelId_2: {
								value = values[new TraceId(2)];
								break;
							}
							// Any other channel id yields no value, so no callback is raised.
							default:
								value = null;
								break;
						}
					}
				}

				// Callback
				if (value != null && m_callbacks != null) {
					// Only the minimum and maximum are reported; the sample value is dropped.
					ManualThresholdEventArgs args = new ManualThresholdEventArgs(new ThresholdValue(value.Min), new ThresholdValue(value.Max));
					m_callbacks.CallbackManualThresholdData(args);
				}
			}
		}
	}
}
