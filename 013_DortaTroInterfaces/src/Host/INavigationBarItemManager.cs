/*
 * Gets the navigation bar item for a given image key.
 */
namespace DortaTro.Interfaces.Host
{
	public interface INavigationBarItemManager
	{
		INavigationBarItem GetCommand(NavigationBarItemImageKey imageKey);
	}
}
