using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// The IModuleLoadResult interface defines wether a module being loaded
	/// did actually get loaded thus allows to add content to the module.
	/// </summary>
	public interface IModuleLoadResult
	{
		/// <summary>
		/// Called by the module loader, the method allows to signal e.g.
		/// waiting code the load operation terminated.
		/// </summary>
		event EventHandler ModuleLoadFinished;

		/// <summary>
		/// called by the module to signal the wait loop, the module is ready
		/// for use.
		/// </summary>
		bool IsLoaded { get; }

		/// <summary>
		/// waits for the module to be loaded (or not get loaded within a times frame) and returns
		/// immedeately if the module did ever load or the result if not.
		/// </summary>
		/// <returns>true, if the module is loaded, false otherwise.</returns>
		bool WaitForModuleLoadFinished();
	}
}
