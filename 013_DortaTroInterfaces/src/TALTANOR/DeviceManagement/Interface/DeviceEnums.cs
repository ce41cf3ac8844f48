namespace TALTANOR.DeviceManagement.Interface
{
	public static class DeviceEnums
	{
		/// <summary>
		/// Categories of devices
		/// </summary>
		public enum TALTANORDeviceTypes
		{
			None,
			DiskDrive,
			DortatroDevice
		}
	}
}
