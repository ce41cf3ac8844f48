using System;

namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// Device Status Changed Event Arguments.
	/// </summary>
	[Obsolete("[June2013]: Deprecated, no longer need. See ConnectionNotificationEventArgs instead.")]
	public class DeviceStatusChangedEventArgs : EventArgs
	{
		#region Private Attributes

		/// <summary>
		/// Hardware type information for this connection notification event.
		/// </summary>
		private HardwareType m_hardwareType;

		/// <summary>
		/// Set once in the constructor and exposed only through a getter, so the arguments cannot
		/// change after the event is raised.
		/// </summary>
		private ConnectivityStatus m_connectivityStatus;

		#endregion Private Attributes

		#region Public Methods

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="hardwareType">Indicate hardware type for model of the device that triggering this event.</param>
		/// <param name="connectivityStatus">Indicate current device status.</param>
		public DeviceStatusChangedEventArgs(HardwareType hardwareType, ConnectivityStatus connectivityStatus)
		{
			// The hardware type and the status are copied as enum values, so later changes to the
			// device do not affect this event.
			this.m_hardwareType = hardwareType;
			this.m_connectivityStatus = connectivityStatus;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Indicate hardware type.
		/// </summary>
		public HardwareType HardwareType
		{
			// Read-only; handlers receive the hardware type as it was when the event was created.
			get
			{
				return m_hardwareType;
			}
		}

		/// <summary>
		/// Indicate device status.
		/// </summary>
		public ConnectivityStatus ConnectivityStatus
		{
			get
			{
				return m_connectivityStatus;
			}
		}

		#endregion Public Properties
	}
}
