/*
 * Kinds of navigation bar items, including a separator; the values are implicit and start at zero.
 */
namespace DortaTro.Interfaces.Infrastructure
{
	public enum NavigationItemTypes
	{
		HomeCommand,
		DesktopCommand,
		MenuCommand,
		TsbCommand,
		ChangeVehicleCommand,
		VehicleRecord,
		Separator
	}
}
