using System;
using System.Collections.ObjectModel;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// Loadable framework component that drives the loading and providing of XT services.
	/// Finds a loader among the loaded assemblies, creates instances of plug-ins from
	/// implementers of <see cref="IXtServiceProvider">IXtServiceProvider</see> and provides them as XT services.
	/// </summary>
	/// <remarks>Published by XtFramework as a service under ServiceSearch.ProvidersOf.</remarks>
	public interface IXtServiceBroker : IXtServiceProvider
	{
		/// <summary>
		/// Returns all providers of a requested type.
		/// </summary>
		/// <param name="targetType">The type that the instances must support.</param>
		/// <returns>Collection of requested providers. Collection is empty if no provider found or if targetType is <i>null</i>.</returns>
		ReadOnlyCollection<IXtServiceProvider> GetProvidersOf(Type targetType);
	}
}
