/*
 * Creates a notification control for a given peripheral category.
 */
using DortaTro.Interfaces.PeripheralManager;

namespace DortaTro.Interfaces.Host
{
	public interface INotificationControlFactory
	{
		INotificationControl CreateNotificationControl(PeripheralCategory category);
	}
}
