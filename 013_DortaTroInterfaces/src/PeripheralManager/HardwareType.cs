using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Handled Hardware Type.
	/// </summary>
	[Obsolete("[July2013]: Deprecated, no longer need. See PeripheralDeviceType instead.")]
	public enum HardwareType
	{
		/// <summary>
		/// DAQ-M2
		/// </summary>
		DAQ_M2 = 0,

		/// <summary>
		/// LSPI
		/// </summary>
		LSPI = 1,

		/// <summary>
		/// Smart Software Module.
		/// </summary>
		SSM = 2,

		/// <summary>
		/// Universal Smart Module - Bosch.
		/// </summary>
		USM_S3 = 3,

		/// <summary>
		/// Unknown Device Type.
		/// </summary>
		Unknown = 4,

		/// <summary>
		/// DAQ-M4
		/// </summary>
		DAQ_M4,

		/// <summary>
		/// Universal Smart Module - DENSO.
		/// </summary>
		USM_S2,

		/// <summary>
		/// DAQ-M5
		/// </summary>
		DAQ_M5,

		/// <summary>
		/// USM-Keypad.
		/// </summary>
		USM_S4,
	}
}
