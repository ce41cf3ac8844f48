using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Novigation service for left navigation bar
	/// </summary>
	public interface INavigationService : INotifyPropertyChanged
	{
		/// <summary>
		/// Raised by ShowMenu so that the view can open the start menu.
		/// </summary>
		event EventHandler ShowMenuEvent;

		/// <summary>
		/// A list of navigation item
		/// </summary>
		ObservableCollection<INavigationItem> NavigationItemList { get; }

		/// <summary>
		/// Disable the navigation items on the navigation bar
		/// </summary>
		void DisableNavigation();

		/// <summary>
		/// Restore the disabled navigation items of the navigation bar
		/// to it's initial state
		/// </summary>
		void RestoreNavigation();

		/// <summary>
		/// Find the item in the navigation list using the type
		/// </summary>
		/// <returns>INavigationItem</returns>
		INavigationItem FindItemInNavigationList(NavigationItemTypes type);

		/// <summary>
		/// Shows the start menu
		/// </summary>
		void ShowMenu();
	}
}
