using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// Creates the service providers named in configuration/XtFramework/XtServiceProviders of the running program's
	/// configuration, initializes them with itself and hands out their services. The host adds its own services
	/// (such as <see cref="IXtModuleHost"/>) through <see cref="AddService"/>.
	/// </summary>
	/// <example>
	/// &lt;XtServiceProviders&gt;
	///   &lt;XtServiceProvider Type="Namespace.Provider, Assembly" /&gt;
	/// &lt;/XtServiceProviders&gt;
	/// </example>
	public class XtServiceBroker : IXtServiceBroker
	{
		private const string PROVIDERS_PATH = "configuration/XtFramework/XtServiceProviders";

		private readonly List<IXtServiceProvider> m_providers = new List<IXtServiceProvider>();
		private readonly Dictionary<Type, object> m_hostServices = new Dictionary<Type, object>();
		private IXtServiceBroker m_parent;
		private bool m_disposed;

		/// <summary>
		/// The providers that were created and initialized, in configuration order.
		/// </summary>
		public ReadOnlyCollection<IXtServiceProvider> Providers
		{
			get { return m_providers.AsReadOnly(); }
		}

		/// <summary>
		/// Offers a service of the host itself (e.g. the shell as IXtModuleHost). Add these before Initialize so
		/// that providers and modules find them while they initialize.
		/// </summary>
		public void AddService(Type serviceType, object service)
		{
			m_hostServices[serviceType] = service;
		}

		#region IXtServiceProvider Members

		/// <summary>
		/// Creates the configured providers and initializes each with this broker. A provider that cannot be
		/// created or initialized is logged and left out; the others go on.
		/// </summary>
		/// <param name="broker">A parent broker asked for services this one lacks, or <i>null</i>.</param>
		public void Initialize(IXtServiceBroker broker)
		{
			m_parent = broker;

			foreach (XmlElement element in XtConfiguration.SelectElements(PROVIDERS_PATH))
			{
				IXtServiceProvider provider = null;
				try
				{
					Type type = XtConfiguration.ResolveType(element);
					provider = (IXtServiceProvider)Activator.CreateInstance(type);
					provider.Initialize(this);
					m_providers.Add(provider);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(string.Format("XtServiceBroker: service provider {0} not loaded: {1}",
						element.GetAttribute("Type"), ex));
				}
			}
		}

		public string Name
		{
			get { return "XtServiceBroker"; }
		}

		public ReadOnlyCollection<Type> RequiredServices
		{
			get { return new List<Type>(0).AsReadOnly(); }
		}

		/// <summary>
		/// The host's own services.
		/// </summary>
		public ReadOnlyCollection<Type> SupportedServices
		{
			get { return new List<Type>(m_hostServices.Keys).AsReadOnly(); }
		}

		/// <summary>
		/// Returns the host's own service, else the service of the first provider that supports the type, else
		/// the parent broker's; <i>null</i> when none has it.
		/// </summary>
		public object GetService(Type serviceType)
		{
			if (serviceType == null)
			{
				return null;
			}

			if (m_hostServices.ContainsKey(serviceType))
			{
				return m_hostServices[serviceType];
			}

			foreach (IXtServiceProvider provider in m_providers)
			{
				if (provider.SupportedServices.Contains(serviceType))
				{
					return provider.GetService(serviceType);
				}
			}

			return m_parent != null ? m_parent.GetService(serviceType) : null;
		}

		/// <summary>
		/// Disposes the providers.
		/// </summary>
		public void Dispose()
		{
			if (m_disposed)
			{
				return;
			}

			m_disposed = true;
			foreach (IXtServiceProvider provider in m_providers)
			{
				try
				{
					provider.Dispose();
				}
				catch (Exception ex)
				{
					Trace.WriteLine(string.Format("XtServiceBroker: disposing {0} failed: {1}", provider.Name, ex));
				}
			}
		}

		#endregion

		#region IXtServiceBroker Members

		/// <summary>
		/// Returns the providers that support <paramref name="targetType"/>; this broker comes first when the
		/// host itself offers the type.
		/// </summary>
		public ReadOnlyCollection<IXtServiceProvider> GetProvidersOf(Type targetType)
		{
			List<IXtServiceProvider> result = new List<IXtServiceProvider>();
			if (targetType == null)
			{
				return result.AsReadOnly();
			}

			if (m_hostServices.ContainsKey(targetType))
			{
				result.Add(this);
			}

			foreach (IXtServiceProvider provider in m_providers)
			{
				if (provider.SupportedServices.Contains(targetType))
				{
					result.Add(provider);
				}
			}

			return result.AsReadOnly();
		}

		#endregion
	}
}
