namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// meant to allow organizer-service to load a module in background,
	/// the module loader has to be implemented in each IModule that implementation does not happen since
	/// the method is available because InitModule loads the module for the organizer.
	/// WPF uses app dependency. if this mechanism causes grief, WPF at least for SBA does the BeginInit
	/// / EndInit thing, thus allows a delayed loading at that point.
	/// </summary>
	public interface IModuleLoader
	{
		/// <summary>
		/// The method provides an wait tag for the module to load. if the module is already
		/// loaded, the result is that immedately. The repeated call to load the module has no effect also
		/// if the OsR caches module only one instance exists.
		/// </summary>
		IModuleLoadResult LoadModule(string moduleName);

		/// <summary>
		/// Waits for a module that is already loading without starting a new load.
		/// </summary>
		IModuleLoadResult WaitForModuleLoaded(string moduleName);

	}
}
