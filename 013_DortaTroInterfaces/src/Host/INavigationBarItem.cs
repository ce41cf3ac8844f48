/*
 * Image keys for the navigation bar, and a bar item with an enabled flag, command text and an
 * Executed event.
 */
using System;

namespace DortaTro.Interfaces.Host
{
    public enum NavigationBarItemImageKey
	{
		ChangeVehicle,
		RepairOrder,
		Tsb
	}
	public interface INavigationBarItem
	{
		event EventHandler Executed;
		Boolean Enabled { get; set; }
		String CommandText { get; set; }
	}
}
