using System;
using System.Collections.ObjectModel;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// Implement this if you have services to offer to other components. This interface is necessary to support the
	/// service broker infrastructure provided by XtFramework.
	/// </summary>
	/// <seealso cref="IXtServiceBroker"></seealso>
	/// <seealso cref="XtFramework"></seealso>
	public interface IXtServiceProvider
	{
		/// <summary>
		/// Human-readable identifier for this service provider; for debug purposes.
		/// </summary>
		string ServiceProviderName { get; }
		/// <summary>
		/// Returns the types of service objects that are supported by the provider.
		/// </summary>
		ReadOnlyCollection<Type> SupportedServices { get; }
		/// <summary>
		/// Asks the service provider to provide an object instance for a specified service type.
		/// </summary>
		/// <param name="serviceType">The service type to be requested.</param>
		/// <returns>The instance of the service object.</returns>
		object GetService(Type serviceType);
	}
}
