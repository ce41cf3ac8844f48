using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Dortatro.Diagnostics.Products.CLI;
using DortaTro.XtFramework;
using TALTANOR.Common;
using TALTANOR.DeviceManagement.Interface;
using TALTANOR.DeviceManagement.Properties;

namespace TALTANOR.DeviceManagement
{
	/// <summary>
	/// Provides a service for returning a device connection watcher.  
	/// The watcher is started when it is first requested, so the attached devices list is complete when it is returned. 
	/// </summary>
	public class BasicDeviceWatcherService : IXtServiceProvider
	{
		/// <summary>
		/// Created on the first GetService call and kept for the life of the service. Dispose only
		/// stops it and keeps the reference, so GetService after Dispose returns the stopped
		/// watcher.
		/// </summary>
		private IDeviceConnectionWatcher m_deviceConnectionWatcher;
		private bool m_disposed;

		#region Construction/Destruction

		/// <summary>
		/// Create a new object; i.e. does default construction
		/// </summary>
		public BasicDeviceWatcherService()
		{
		}
		#endregion Construction/Destruction
    
		#region Device Access

		/// <summary>
		/// Returns the device watcher to be used to obtain information about the devices connected to the system.
		/// The watcher is started on first creation to get complete list of attached devices
		/// </summary>
		/// <returns>the device connection watcher</returns>
		private IDeviceConnectionWatcher GetConnectionWatcher()
		{
			// if the device watcher is not initialized, then create an instance
			if (m_deviceConnectionWatcher == null)
			{
				// Every caller gets this same instance, and Start runs only here, so the device
				// lists are filled once.
				m_deviceConnectionWatcher = new BasicDeviceController();

				// walk the currently attached devices list and give us all known devices currently attached
				m_deviceConnectionWatcher.Start();
			}

			// return the device watcher
			return m_deviceConnectionWatcher;
		}
		#endregion Device access
    
		#region IXtServiceProvider Members

		/// <summary>
		/// Called to initialize the service
		/// </summary>
		/// <param name="broker">Reference to the broker (used to access other serivces if needed)</param>
		public virtual void Initialize(IXtServiceBroker broker)
		{
			// broker not needed, but needed as part of an override
		}

		/// <summary>
		/// Name property for the service
		/// </summary>
		public virtual string Name
		{
			get
			{
				return "BasicDeviceWatcherService";
			}
		}

		/// <summary>
		/// Property to retrieve the list of services that this service is going to need to function
		/// </summary>
		public virtual System.Collections.ObjectModel.ReadOnlyCollection<Type> RequiredServices
		{
			// The list is empty because Initialize does not use the broker.
			get
			{
				// no requirements
				List<Type> types = new List<Type>(0);

				// return a read-only collection.
				return types.AsReadOnly();
			}
		}

		/// <summary>
		/// Property to retrieve the list of services provided by this service
		/// </summary>
		public virtual System.Collections.ObjectModel.ReadOnlyCollection<Type> SupportedServices
		{
			get
			{
				// just one supported
				List<Type> types = new List<Type>();
				// This must stay in step with the type check in GetService.
				types.Add(typeof(IDeviceConnectionWatcher));

				// return a read-only collection
				return types.AsReadOnly();
			}
		}
		#endregion

		#region IServiceProvider Members

		/// <summary>
		/// Called when an IDeviceConnectionWatcher service is needed
		/// </summary>
		/// <param name="serviceType">the requested service type</param>
		/// <returns>the service, or null if the type is not supported</returns>
		public virtual object GetService(Type serviceType)
		{
			// Only an exact type match is served; a derived or related type gets null.
			if (serviceType == typeof(IDeviceConnectionWatcher))
			{
				// make sure the connection monitor is defined
				return GetConnectionWatcher();
			}

			// if were here, service type was invalid
			return null;	
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Public property to determine if the service is disposed
		/// </summary>
		public bool Disposed
		{
			get
			{
				return this.m_disposed;
			}
		}

		/// <summary>
		/// IDisposable Dispose method
		/// </summary>
		public virtual void Dispose()
		{		
			// Check to see if Dispose has already been called. 
			if (!m_disposed)
			{
				// set disposed flag
				m_disposed = true;

				// stop the connection watcher if one was created
				if (m_deviceConnectionWatcher != null)
				{
					// stop watching connectivity
					m_deviceConnectionWatcher.Stop();
				}	

				// Take yourself off of the finalization queue  
				GC.SuppressFinalize(this);			
			}
		}
		#endregion IDisposable Members
	}
}
