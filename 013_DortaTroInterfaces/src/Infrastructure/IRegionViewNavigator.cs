using System;

namespace DortaTro.Interfaces.Infrastructure
{
	/// <summary>
	/// Enables navigating within a module.
	/// </summary>
	/// <remarks>
	/// Modules are preferred to not use the RegionManager, in order to hide a module's MVP architecture from other
	/// modules, and allow the implementation to take advantage of a different framework in the future.
	/// This service is designed with those ideals in mind.
	/// </remarks>
	public interface IRegionViewNavigator
	{
		/// <summary>
		/// Navigates to the specified View type in the specified Region.
		/// </summary>
		/// <param name="regionName">Name of the region in which retrieve and activate the View.</param>
		/// <param name="viewType">Type of the View to retrieve.</param>
		/// <param name="afterNavigation">An optional callback to invoke as soon as navigation to the new
		/// view has been completed.</param>
		void Navigate(string regionName, Type viewType, Action<object> afterNavigation = null);
	}
}
