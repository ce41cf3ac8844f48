using System;

namespace TALTANOR.Common
{
	/// <summary>
	/// Thrown when a device is found but its information cannot be read.
	/// </summary>
	public class DeviceInitException : Exception
	{
		public DeviceInitException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// The device that failed to initialize
		/// </summary>
		public string DeviceType { get; set; }
	}
}
