/*
 * Receives navigation notices for the data display: menu arrivals, item selections and incoming
 * messages.
 */
namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface IPidDataDisplayNavigationStateManager
    {
        void NavigatedToMenu(bool isPidListSelectionMenu);

        void MenuItemSelected();

        void MessageReceived();
    }
}
