namespace DortaTro.Interfaces.SystemSettings
{
    /// <summary>
    /// The requesting module name tells the settings view which module asked for the switch.
    /// </summary>
    public interface ISwitchViewToSystemSettings
    {
        /// <summary>
        /// Used to switch away from the current main view to the SystemSettings view screen
        /// </summary>
        void ShowGetConnectedView(string requestingModule);
    }
}
