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
	public interface IXtServiceProvider : IServiceProvider, IDisposable
	{
		/// <summary>
		/// Called by the service broker once the provider is created; the provider may keep the broker.
		/// </summary>
		/// <param name="broker">The broker that created the provider.</param>
		void Initialize(IXtServiceBroker broker);
		/// <summary>
		/// Human-readable identifier for this service provider; for debug purposes.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Returns the types of service objects the provider needs from other providers.
		/// </summary>
		ReadOnlyCollection<Type> RequiredServices { get; }
		/// <summary>
		/// Returns the types of service objects that are supported by the provider.
		/// </summary>
		ReadOnlyCollection<Type> SupportedServices { get; }
	}
}
