namespace DortaTro.Interfaces.SystemSettings
{
	/// <summary>
	/// Used to display a particular settings applet (within the settings menu)
	/// </summary>
	public interface IAppletDisplaySwitcher
	{
		/// <summary>
		/// Shows the given applet in the settings menu.
		/// </summary>
		void DisplayApplet(ISystemSettingsApplet applet);
	}
}
