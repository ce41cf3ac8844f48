namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Navigates to the default view of specified module
	/// </summary>
	public interface IModuleViewNavigator
	{
		/// <summary>
		/// Navigates to the default view of the specified module
		/// </summary>
		void NavigateModuleToDefaultView(string moduleName);
	}
}
