namespace DortaTro.XtFramework
{
	/// <summary>
	/// ActivateModule returns false when the module does not become active.
	/// </summary>
	public interface IXtModuleHost
	{
		/// <summary>
		/// Module that is currently active
		/// </summary>
		IXtModule ActiveModule { get; }
		/// <summary>
		/// Function to activate a module
		/// </summary>
		bool ActivateModule(IXtModule theModule);
	}
}
