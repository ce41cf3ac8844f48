using System;

namespace TALTANOR.DeviceManagement.Interface
{
	/// <summary>
	/// Event data for device watcher events: the device added, removed or changed (null when the
	/// change is not about one device), or a status text such as a new subscription status.
	/// </summary>
	public class DeviceEventArgs : EventArgs
	{
		public DeviceEventArgs(IDevice device)
		{
			Device = device;
		}

		public DeviceEventArgs(string message)
		{
			Message = message;
		}

		/// <summary>
		/// The device the event is about
		/// </summary>
		public IDevice Device { get; private set; }

		/// <summary>
		/// The status text the event carries
		/// </summary>
		public string Message { get; private set; }
	}
}
