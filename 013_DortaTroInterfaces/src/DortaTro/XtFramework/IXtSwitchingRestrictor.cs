namespace DortaTro.XtFramework
{
	/// <summary>
	/// Implemented by a module that may veto a module switch or the closing of the application.
	/// </summary>
	public interface IXtSwitchingRestrictor
	{
		/// <summary>
		/// Determine whether or not a module is allowed to be made active.
		/// </summary>
		/// <param name="sourceModule">The module that is active now.</param>
		/// <param name="targetModule">The module the host attempts to activate.</param>
		/// <returns><i>false</i> to keep the source module active.</returns>
		bool CanAllowActivation(IXtModule sourceModule, IXtModule targetModule);
		/// <summary>
		/// Determine whether or not the application can close.
		/// </summary>
		bool CanClose { get; }
	}
}
