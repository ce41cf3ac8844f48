using System.Windows.Forms;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// A module hosted by the shell. The host shows its Control and activates it when the user switches to it.
	/// </summary>
	/// <seealso cref="IXtModuleHost"/>
	public interface IXtModule
	{
		/// <summary>
		/// Called once by the module manager after the module is created.
		/// </summary>
		void InitializeModule();
		/// <summary>
		/// Occurs when the module is activated by the host.
		/// </summary>
		void Activate();
		/// <summary>
		/// Occurs when the host switches away from the module.
		/// </summary>
		void Deactivate();
		/// <summary>
		/// The control the host shows for this module.
		/// </summary>
		Control Control { get; }
		/// <summary>
		/// The title the host shows for this module.
		/// </summary>
		string Title { get; }
	}
}
