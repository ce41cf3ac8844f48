using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
    /// <summary>
    /// Default implementation of a service provider with no service/dependency implementation
    /// </summary>
    public class XtServiceProviderBase
    {
        string m_name;
        IXtServiceBroker m_broker;

        IDictionary<Type, Object> m_services;
        List<Type> m_required;

        bool m_disposed = false;
        /// <summary>
        /// XtServiceProviderBase constructor, use the name parameter to specify the service provider name
        /// </summary>
        /// <param name="name"></param>
        public XtServiceProviderBase(string name)
        {
            m_name = name;
            m_services = new Dictionary<Type, Object>();
            m_required = new List<Type>();
        }

        /// <summary>
        /// Store the service type + equivalent instance in a dictionary
        /// </summary>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        protected void AddService(Type type, Object instance)
        {
            // A type that is already registered keeps its first instance; adding it again is
            // ignored rather than throwing or replacing.
            if (!m_services.Keys.Contains(type))
                m_services.Add(type, instance);
        }

        /// <summary>
        /// Removes the service type from the service hash
        /// </summary>
        /// <param name="type"></param>
        protected void RemoveService(Type type)
        {
            // Removing a type that was never added does nothing.
            if (m_services.Keys.Contains(type))
                m_services.Remove(type);
        }

        /// <summary>
        /// Add the service type to a collection of required services
        /// </summary>
        /// <param name="type"></param>
        protected void AddRequiredService(Type type)
        {
            // Required types are kept unique, so adding the same type twice lists it once.
            if (!m_required.Contains(type))
                m_required.Add(type);
        }

        /// <summary>
        /// Remove the service type from the collection of required services
        /// </summary>
        /// <param name="type"></param>
        protected void RemoveRequiredService(Type type)
        {
            if (m_required.Contains(type))
                m_required.Remove(type);
        }

        /// <summary>
        /// IXtServiceBroker instance that was passed into the service provider through Initialize()
        /// </summary>
        public virtual IXtServiceBroker Broker
        {
            get { return m_broker; }
        }

        /// <summary>
        /// Called by the XtServiceBroker instance through the registration process
        /// </summary>
        /// <param name="broker"></param>
        public virtual void Initialize(IXtServiceBroker broker)
        {
            // Stores whatever broker is passed, including null; Broker returns null until this has
            // been called.
            m_broker = broker;
        }

        /// <summary>
        /// Instance name ( i.e: DataGrid )
        /// </summary>
        public virtual string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Collection of service types required by the service provider
        /// </summary>
        public virtual ReadOnlyCollection<Type> RequiredServices
        {
            get { return m_required.AsReadOnly(); }
        }

        /// <summary>
        /// Collection of the service types that are stored inside the provider
        /// </summary>
        public virtual ReadOnlyCollection<Type> SupportedServices
        {
            // Returns a snapshot copy of the keys, so services added or removed later do not show
            // up in a collection already handed out.
            get { return new List<Type>(m_services.Keys).AsReadOnly(); }
        }

        /// <summary>
        /// Retrieve the instance of the provider by the service type
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public virtual Object GetService(Type serviceType)
        {
            // An unregistered type yields null instead of throwing, so callers must check the
            // result.
            if (m_services.ContainsKey(serviceType))
                return m_services[serviceType];

            return null;
        }

        /// <summary>
        /// Dispose implementation flag ( true = disposed )
        /// </summary>
        public bool Disposed
        {
            get { return m_disposed; }
        }

        /// <summary>
        /// Dispose method implementation (marks the provider as disposed)
        /// </summary>
        public virtual void Dispose()
        {
            // Repeated calls are harmless; only the first call sets the flag.
            if (!m_disposed)
            {
                m_disposed = true;
                // The base declares no finalizer, so this only matters for subclasses that add
                // one.
                GC.SuppressFinalize(this);
            }
        }
    }
}
