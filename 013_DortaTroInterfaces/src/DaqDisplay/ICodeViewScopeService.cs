namespace DortaTro.Interfaces.DaqDisplay
{
	/// <summary>
	/// Service the CodeView uses to tell the scope feature about its own lifecycle.
	/// </summary>
	public interface ICodeViewScopeService
	{
		/// <summary>
		/// This method is called once the CodeView is added to workflow
		/// </summary>
		void CodeViewStart();
	}
}
