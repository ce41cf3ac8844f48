using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DortaTro.Interfaces.Host
{
	/// <summary>
	/// The <see cref="IModuleHost">ModuleHost</see> provides facilities for
	/// hosting an <see cref="IModule">IModule's</see> <see cref="IModule.Control">Control</see>
	/// and interfacing with various host services
	/// </summary>
	public interface IModuleHost2
	{
		/// <summary>
		/// Returns the <see cref="IModule">module</see> that is hosting
		/// its user interface
		/// </summary>
		IModule ActiveModule { get; }
		
		/// <summary>
		/// Returns a read-only collection of all the <see cref="IModule">modules</see>
		/// currently available in this host.
		/// </summary>
		ReadOnlyCollection<IModule> Modules { get; }


		/// <summary>
		/// Make this module in focus on the control which is displayed to user
		/// </summary>
		/// <param name="module">the <see cref="IModule">module</see> to make active</param>
		/// <returns>true if ActiveModuleChanging event is not cancelled, false otherwise.</returns>
		bool SetActiveModule(IModule module);

		/// <summary>
		/// Event that is fired before the <see cref="IModule">module</see>
		/// is changed in the host.
		/// </summary>
		event EventHandler<ModuleChangingEventArgs> ActiveModuleChanging;

		/// <summary>
		/// Event that is fired after the <see cref="IModule">module</see>
		/// is changed in the host.
		/// </summary>
		event EventHandler<ModuleChangingEventArgs> ActiveModuleChanged;

		/// <summary>
		/// Event that occurs when a <see cref="IModule">module</see> is closing.
		/// </summary>
		event EventHandler<CancelEventArgs> Closing;

		/// <summary>
		/// Raised apart from Closing; Closing carries CancelEventArgs so a handler can veto, while
		/// Close has plain EventArgs.
		/// </summary>
		event EventHandler Close;
	}
}
