using System.Collections.Generic;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.ScannerDisplay.Services
{
	/// <summary>
	/// Allows for functionality at the root menu level to load and unload preferred
	/// custom PIDs for a specific VIN without having to get into the vehicle selection menu
	/// and all the way down into the custom PID visual view.  Just always load a preferred list
	/// of custom PIDs automatically and unload any custom PIDs that were loaded at the root menu level.
	/// </summary>
	public interface ICustomPidListPersistenceService
	{
		/// <summary>
		/// True when the menu elements allow a custom PID list to be loaded.
		/// </summary>
		bool IsCustomPidListAvailable(IEnumerable<IMenuElement> menuElements);
		/// <summary>
		/// Loads the stored list using the menu elements and returns the element used.
		/// </summary>
		IMenuElement LoadCustomPidList(IEnumerable<IMenuElement> menuElements);
		/// <summary>
		/// Unloads any custom PIDs loaded at the root menu level.
		/// </summary>
		void UnloadCustomPidList();
		void AutoLoadCustomPidList();
		/// <summary>
		/// Stores the list so that AutoLoadCustomPidList can bring it back.
		/// </summary>
		void SaveCustomPidList(ICustomPidListPersistedValues customListPersistedValues);
		/// <summary>
		/// Returns the list that is loaded now.
		/// </summary>
		ICustomPidListPersistedValues GetLoadedCustomPidList();
	}
}
