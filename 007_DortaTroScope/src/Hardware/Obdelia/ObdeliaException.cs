using System;

namespace Dortatro.Scope.Hardware.Obdelia
{
	/// <summary>
	/// The OBDELIA exception
	/// </summary>
	[Serializable]
	class ObdeliaException : Exception
	{
		/// <summary>
		/// The type of exception
		/// </summary>
		public enum ObdeliaExceptionType {
			/// <summary>
			/// The first member is also the default held in m_type, so reordering changes the
			/// default.
			/// </summary>
			ObdeliaExceptionType_InvalidScopeType,								// Valid scope types are input voltage only or lab scope
			ObdeliaExceptionType_InvalidChannelDisplayed,						// Valid channel targets are channel 1 or dual channel
			ObdeliaExceptionType_InvalidChannelProbe,							// Valid probe is 1:1 AD_TestLead
			ObdeliaExceptionType_InvalidChannelScale,							// Valid scale is specified by the list below
			ObdeliaExceptionType_InvalidChannelCoupling,						// Valid channel coupling is DC or AC
			ObdeliaExceptionType_InvalidChannelGlitchCapture,					// Valid glitch capture is on or off
			ObdeliaExceptionType_InvalidChannelProbeGain,						// Valid probe gain is 1.0
			ObdeliaExceptionType_InvalidChannelProbeOffset,						// Valid probe offset is 0.0
			ObdeliaExceptionType_InvalidChannelCalibrationGain,					// Valid calibration gain is the value from the calibration database (40.0 to 60.0)
			ObdeliaExceptionType_InvalidChannelCalibrationOffset,				// Valid calibration offset is the value from the calibration database (-2V to 18V)
			ObdeliaExceptionType_InvalidChannelThresholdLevel,					// Valid threshold level is the value from the calibration database (-10% to 10% of the scale)
			ObdeliaExceptionType_InvalidChannelThresholdSlope,					// Valid threshold slope is 1 (fixed)
			ObdeliaExceptionType_InvalidChannelPrecision,						// Valid precision is 0 (Not Supported)
			ObdeliaExceptionType_InvalidChannelZeroOffset,						// Valid zero offset is 0
			ObdeliaExceptionType_InvalidChannelZeroGain,						// Valid zero gain is 1
			/// <summary>
			/// The explicit value skips 15 to 19, so sweep errors start at 20 whatever is added
			/// above.
			/// </summary>
			ObdeliaExceptionType_InvalidSweep = 20,								// Valid sweep is specified by the list below
			/// <summary>
			/// Restarts numbering at 30; the trigger members after this take 31 to 34 in order.
			/// </summary>
			ObdeliaExceptionType_InvalidTriggerSource = 30,						// Valid trigger source is determined by the selected probes
			ObdeliaExceptionType_InvalidTriggerMode,							// Each trigger mode is supported
			ObdeliaExceptionType_InvalidTriggerSlope,							// Each trigger slope is supported
			ObdeliaExceptionType_InvalidTriggerLevel,							// Valid trigger level is determined by the selected channel scales
			ObdeliaExceptionType_InvalidTriggerDelay,
		};

		/// <summary>
		/// The type of exception
		/// </summary>
		private ObdeliaExceptionType m_type = ObdeliaExceptionType.ObdeliaExceptionType_InvalidScopeType;

		/// <summary>
		/// Constructor
		/// </summary>
		public ObdeliaException(ObdeliaExceptionType type)
		{
			// The type is only stored here; nothing in this class exposes it or passes it to the
			// base message.
			m_type = type;
		}
	}
}
