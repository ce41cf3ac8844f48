namespace DortaTro.Interfaces.SystemSettings.Host.Interfaces
{
    /// <summary>
    /// Enums to use for IApplet.Navigate event
    /// </summary>
    public enum NavigateDirection
    {
        // Indicates that the user is navigating to the applet
        NavigateTo,
        // Indicates that the user is navigating away from the applet
        NavigateAwayFrom
    }

    /// <summary>
    /// Interface for controlling the host's navigation to an applet control.
    /// </summary>
    public interface IAppletNavigationService
    {
        /// <summary>
        /// Custom Method to go back to the host from the sysetm settings area
        /// </summary>
        void ActivateApplet(ISystemSettingsApplet applet);

        /// <summary>
        /// Custom Method to go back to the host from the sysetm settings area
        /// </summary>
        void DeactivateApplet(ISystemSettingsApplet applet);
    }
}
