/*
 * Holds one process-wide service broker and resolves a service type through it, using the first
 * provider the broker returns.
 */
using DortaTro.XtFramework;
using System;

namespace Dortatro.Scope.Common.Library
{
    public class ServiceBroker
    {
        static IXtServiceBroker m_broker = null;
        /// <summary>
        /// Must run before GetService; calling it again replaces the broker for every caller.
        /// </summary>
        static public void Initialize(IXtServiceBroker broker)
        {
            m_broker = broker;
        }
        /// <summary>
        /// Throws if no non-null broker was set; returns null when the broker lists no provider for
        /// serviceType.
        /// </summary>
        static public object GetService(Type serviceType)
        {
            if (m_broker != null)
            {
                var providers = m_broker.GetProvidersOf(serviceType);
                if (providers != null && providers.Count > 0)
                {
                    return providers[0].GetService(serviceType);
                }
                else
                    return null;
            }
            else
                throw new Exception("ServiceProvider not initialize with broker.");
        }
    }
}
