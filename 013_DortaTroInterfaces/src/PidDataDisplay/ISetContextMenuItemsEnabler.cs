/*
 * Enables context menu items from the unit-setup and collected-data visibility flags.
 */
namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface ISetContextMenuItemsEnabler
    {
        void SetContextMenuItemsEnabled(bool isUnitSetupVisible, bool isCollectedDataVisible);
    }
}
