using System;
using System.Windows.Forms;

namespace DortaTro.Interfaces.SystemSettings
{
	/// <summary>
	/// Defines the contract Scanner Settings applets
	/// </summary>
	public interface ISystemSettingsApplet
	{
		/// <summary>
		/// This event is raised when the applet requests the display to navigate back to
		/// another settings page.
		/// </summary>
		event EventHandler<NavigateRequestEventArgs> NavigateRequest;

		/// <summary>
		/// This event is raised when the applet requests to commit the settings changes
		/// made thus far. 
		/// </summary>
		event EventHandler<EventArgs> CommitChangesRequest;

		/// <summary>
		/// Menu options to add to the settings menu when this tile is active
		/// </summary>
		ToolStripMenuItem[] MenuItems { get; }

		/// <summary>
		/// The page that is displayed when the tile is selected.
		/// </summary>
		Control Control { get; }

		/// <summary>
		/// Call once with the context key before Activate.
		/// </summary>
		void Init(int contextKey);

		/// <summary>
		/// Called when the applet is shown, Deactivate is called when it is left.
		/// </summary>
		void Activate();
		void Deactivate();
	}
}
