using System.Windows.Forms;

namespace DortaTro.XtFramework
{
	///<summary>
	/// Implement this service to contribute a menu to the application menu system.
	///</summary>
	/// <remarks>Published by plugins and retrieved by XtFramework as a service under ServiceSearch.ProvidersOf.</remarks>
	///<seealso cref="XtApplicationController"/>
	///<seealso cref="XtFramework"/>
	///<seealso cref="Service"/>
	public interface IXtMenuProvider
	{
		/// <summary>
		/// Menu to display to the user.
		/// </summary>
		MenuStrip MenuStrip { get; }
	}
}
