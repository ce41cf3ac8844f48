/*
 * Gets the start menu item for a given home item type.
 */
namespace DortaTro.Interfaces.Host
{
	public interface IStartMenuItemManager
	{
		IStartMenuItem GetCommand(HomeItemTypes itemType);
	}
}
