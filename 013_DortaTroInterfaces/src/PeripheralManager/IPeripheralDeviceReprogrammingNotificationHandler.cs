namespace DortaTro.Interfaces.PeripheralManager
{
	/// <summary>
	/// This is an interface to handle new notification message emitted when peripheral
	/// devices are requested for reprogramming. The handler is used from multiple tiers
	/// inside the SBA product and thus provided as interface instead of an eventargs
	/// class.
	/// </summary>
	public interface IPeripheralDeviceReprogrammingNotificationHandler
	{
		/// <summary>
		/// log on the notification message handler for peripheral device reprogramming
		/// </summary>
		void ShowReprogrammingNotificationMessage(PeripheralReprogrammingRequestEventArgs requestEventArgs, PeripheralCategory peripheralCategory);
	}

	/// <summary>
	/// provides a method to register an instance for the "PeripheralDeviceReprogrammingNotificationHandler"
	/// </summary>
	public interface IPeripheralDeviceReprogrammingNotificationHandlerRegistration
	{
		/// <summary>
		/// registers an IPeripheralDeviceReprogrammingNotificationHandler instance for notifications
		/// </summary>
		void RegisterNotificationHandler(IPeripheralDeviceReprogrammingNotificationHandler handler);
	}
}
