/*
 * Hosts Atlas modules: modules are added to a read-only list, and one of them is made active. The
 * changing and changed events carry ModuleChangingEventArgs. Closing carries a CancelEventArgs
 * whose Cancel flag lets handlers object, and is separate from the plain Close event.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DortaTro.Interfaces.Host
{
    public interface ILegacyModuleHost
	{
		event EventHandler<ModuleChangingEventArgs> ActiveModuleChanging;
		event EventHandler<ModuleChangingEventArgs> ActiveModuleChanged;
		event EventHandler<CancelEventArgs> Closing;
		event EventHandler Close;

		IAtlasModule ActiveModule { get; }

		ReadOnlyCollection<IAtlasModule> Modules { get; }

		void AddModule(IAtlasModule module);

		bool SetActiveModule(IAtlasModule module);

		void ExitFullScreen();

		/// <summary>
		/// Return to the home screen.
		/// </summary>
		void NavigateToHome();

		bool CanCloseApplication();
	}
}
