using System.Windows.Forms;

namespace DortaTro.XtFramework
{
	///<summary>
	///Interface for carrying toolbar from module into shell.  Note that toolbar is REQUIRED for all modules.
	///</summary>
	public interface IXtToolbarProvider
	{
		/// <summary>
		/// Desired toolbar
		/// </summary>
		ToolStrip ToolStrip { get; }

	}
}
