namespace DortaTro.Interfaces.StatusModule
{
	/// <summary>
	/// Allows one of the taskbar tabs to consume and display the vehicle battery voltage
	/// </summary>
	public interface IBatteryVoltageStatusService
	{
		/// <summary>
		/// Sets the battery voltage reading for the connected vehicle.
		/// </summary>
		void SetBatteryVoltageInformation(string vehicleBatteryVoltage);
	}
}
