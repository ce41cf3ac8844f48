using System.Windows.Forms;
using System;

namespace DortaTro.Interfaces.SystemSettings.Host.Interfaces
{
    /// <summary>
    /// Interface for interating with the host context
    /// </summary>
    public interface ISystemSettingsApplet
    {
        /// <summary>
        /// Event for registration to request navigation to this applet
        /// </summary>
        event EventHandler<NavigateRequestEventArgs> NavigateRequest;

        /// <summary>
        /// Event to signal that the host can not navigate away from this applet until the users
        /// changes to the applet are committed (applied)
        /// </summary>
        event EventHandler<EventArgs> CommitChangesRequest;

        /// <summary>
        /// The menu items to be added to the System Settings menu tab.
        /// Can be both top-level or bottom-level menus.
        /// </summary>
        ToolStripMenuItem[] MenuItems { get; }

        /// <summary>
        /// The control for the applet. 
        /// This control will be re-parented to the host application's control hierarchy.
        /// Control must be a top-level control, i.e. not be parented into another control.
        /// </summary>
        Control Control { get; }

        

        /// <summary>
        /// The Init method tells the applet to fill its comboboxes and other memory-intensive initialization tasks.
        /// </summary>
        /// <param name="contextKey">The Context Key returned from the SmartTech Authentication</param>
        void Init(int contextKey);
        /// <summary>
        /// This method is called by the host when the host navigates to this applet control.
        /// </summary>
        void Activate();

        /// <summary>
        /// This method is called by the host application when the host navigates
        /// away from this applet control.
        /// </summary>
        void Deactivate();
    }
}
