/*
 * Registers an update service and a device connection watcher under their interface types, then
 * hands the broker to the base; the device controller behind the watcher is started on first use
 * and stopped on dispose.
 */
using System;
using System.IO.Pipes;
using System.Security.Cryptography;
using Microsoft.Win32;

using DortaTro.XtFramework;

using TALTANOR.DeviceManagement;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.Update;
using TALTANOR.Update.Interface;


namespace TALTANOR.ServiceProvider
{
    public class ServiceProvider : XtServiceProviderBase, IXtServiceProvider, IServiceProvider, IDisposable
    {
        DortatroDeviceController m_deviceController;

        public ServiceProvider()
            : base("ShopStreamConnectServiceProvider")
        {

        }

        /// <summary>
        /// The controller is created and started on the first read only; later reads return the
        /// same controller.
        /// </summary>
        private IDeviceConnectionWatcher ConnectionWatcher
        {
            get
            {
                if (m_deviceController == null)
                {
                    m_deviceController = new DortatroDeviceController();
                    m_deviceController.Start();
                }

                return m_deviceController;
            }
        }

        /// <summary>
        /// The base keeps the first instance added for each type, so repeat calls register nothing
        /// new.
        /// </summary>
        public override void Initialize(IXtServiceBroker broker)
        {
            AddService(typeof(IUpdateService), new UpdateService());
            AddService(typeof(IDeviceConnectionWatcher), ConnectionWatcher);

            base.Initialize(broker);
        }

        public override void Dispose()
        {
            if (m_deviceController != null)
            {
                m_deviceController.Stop();
            }

            base.Dispose();
        }
    }
}
