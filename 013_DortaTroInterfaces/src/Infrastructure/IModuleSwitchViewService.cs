using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Navigates away from a Module to another module.  The module is required to be
	/// registered with the region manager using the RegisterViewForModule extension method
	/// so that the ModuleViewNavigator can find it on the module and navigate to it.
	/// 
	/// This is like the inverse of the IModuleViewNavigator, but instead of navigating
	/// within a Module, it is allowed to navigate away and to another module.
	/// </summary>
	public interface IModuleSwitchViewService
	{
		/// <summary>
		/// Navigates from current active Module to the named Module, and navigates to the 
		/// following viewType defined there.
        /// 
		/// This method is to support cross-referencing.  Modules form an <b>optional</b>
		/// collaboration and this method "fails" if the module being switched to isn't
		/// loaded into the shell composite container.  
		/// 
        /// Note: Use this method for cross-referencing only, not primary navigation as it 
        /// defers the message by broadcasting sends the view object it found instead of the 
        /// iView interface object with the data.
        /// </summary>
        /// <param name="moduleName">Module name to navigate to.</param>
        /// <param name="viewType">View type within that module.</param>
		/// <param name="afterNavigation">
		/// A nullable delegate.  Return the iview object instance after it has been navigated.
		/// Even though modules are suppose to communicate via message-navigation, there are too many
		/// use cases where the message receiver needs to do additional work that the 
		/// navigation would not have had the ability to do so.
		/// </param>
		void NavigateModuleToView(string moduleName, Type viewType, Action<object> afterNavigation);
	}
}
