using DortaTro.Interfaces.PeripheralManager;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Provides information about the number of notifications
	/// </summary>
	public interface INotificationInfo
	{
		/// <summary>
		/// Summary text and count of the pending notifications.
		/// </summary>
		string Text { get; }
		int NumberOfNotifications { get; }
		bool HasNotifications { get; }
	}
}
