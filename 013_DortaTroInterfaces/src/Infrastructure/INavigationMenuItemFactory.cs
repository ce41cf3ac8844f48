/*
 * Creates a new navigation menu item from a call that takes no arguments.
 */
namespace DortaTro.Interfaces.Infrastructure
{
	public interface INavigationMenuItemFactory
	{
		INavigationMenuItem Create();
	}
}
