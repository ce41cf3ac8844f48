using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;

using DortaTro.XtFramework;

namespace TALTANOR.ServiceProvider
{
    /// <summary>
    /// This class provides lower level services that can be handed out through a service broker.
    /// </summary>
    public class XtServiceProviderBase
    {

        string m_name;
        IXtServiceBroker m_broker;
        IDictionary<Type, object> m_services;
        List<Type> m_required;
        
        bool m_disposed = false;
        public XtServiceProviderBase(string name)
        {
            m_name = name;
            m_services = new Dictionary<Type, object>();
            m_required = new List<Type>();
        }

        protected void AddService(Type type, object instance)
        {
            // The first registration for a type wins; a later AddService with the same type is
            // ignored rather than replacing the instance.
            if (!m_services.Keys.Contains(type))
            {
                m_services.Add(type, instance);
            }
        }


        protected void RemoveService(Type type)
        {
            if (m_services.Keys.Contains(type))
            {
                m_services.Remove( type );
            }
        }

        protected void AddRequiredService(Type type)
        {
            if (!m_required.Contains(type))
            {
                m_required.Add(type);
            }
        }

        protected void RemoveRequiredService(Type type)
        {
            if (m_required.Contains(type))
            {
                m_required.Remove(type);
            }
        }
        public virtual IXtServiceBroker Broker
        {
            get
            {
                return m_broker;
            }
        }

        /// <summary>
        /// Only stores the broker; Broker returns null until this runs.
        /// </summary>
        public virtual void Initialize(IXtServiceBroker broker)
        {
            m_broker = broker;
        }
        
        /// <summary>
        /// Provides the name of the service provider object.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return m_name;
            }
        }


        /// <summary>
        /// List of required service types.
        /// </summary>
        public virtual ReadOnlyCollection<Type> RequiredServices
        {
            get
            {
                return m_required.AsReadOnly();
            }
        }

        /// <summary>
        /// List of supported service types.
        /// </summary>
        public virtual ReadOnlyCollection<Type> SupportedServices
        {
            get
            {
                // Returns a snapshot copy of the keys, so later AddService or RemoveService calls
                // do not change a list already handed out.
                return new List<Type>(m_services.Keys).AsReadOnly();
            }
        }

        /// <summary>
        /// Gets call, as a service broker, for a service of specified type.
        /// </summary>
        /// <param name="serviceType">type of service needed</param>
        /// <returns>a reference to the service object</returns>
        public virtual object GetService(Type serviceType)
        {
            // An unregistered type yields null instead of throwing, so callers must check the
            // result.
            if (m_services.ContainsKey(serviceType))
            {
                return m_services[serviceType];
            }
            return null;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value><c>true</c> if disposed; otherwise, <c>false</c>.</value>
        public bool Disposed { get { return m_disposed; } }

        /// <summary>
        /// Releases all the resources used. 
        /// The derived objects should use this as early warning that 
        /// the client is ready to release the object and the universe
        /// should not make references to it any more.
        /// The server object should avoid throwing any exceptions once
        /// this method is called.
        /// </summary>
        public virtual void Dispose()
        {
            // Guards against repeated calls; the second and later Dispose calls do nothing,
            // including in derived classes that call base.Dispose last.
            if (!m_disposed)
            {
                m_disposed = true;
                GC.SuppressFinalize(this);
            }

        }

    }
}
