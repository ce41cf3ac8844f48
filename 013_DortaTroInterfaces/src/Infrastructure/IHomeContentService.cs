/*
 * Tracks the current module by name and navigates home, back or to a named module, raising
 * changing and changed events and property change notifications.
 */
using System;
using System.ComponentModel;

namespace DortaTro.Interfaces.Infrastructure
{
	public interface IHomeContentService : INotifyPropertyChanged
	{
		event EventHandler<CurrentModuleChangingEventArgs> CurrentModuleChanging;

		event EventHandler<CurrentModuleChangedEventArgs> CurrentModuleChanged;

		string CurrentModule { get; }

		void GoHome();

		void GoBack();

		void GoToModule(string moduleName);
	}
}
