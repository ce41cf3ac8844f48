/*
 * Offers a file-viewer service to the XtFramework broker for a fixed set of eleven file
 * extensions, and hands each ShowFile call to a new ScopeViewerLauncher, which starts the external
 * viewer. The class is both the provider and the service: SupportedServices lists only
 * IFileViewerService, and GetService returns this same instance for that type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using DortaTro.XtFramework;

using TALTANOR.Viewer.Interface;
using TALTANOR.Common;

namespace TALTANOR.Viewer.ScopeDataViewerLauncher
{
    public class ScopeDataViewerLauncherService : IFileViewerService, IXtServiceProvider
    {
        /// <summary>
        /// Listed in uppercase with no leading dot.
        /// </summary>
        private static readonly String[] m_supported_File_Extensions = new String[] { "LSM", "LSS", "LSP", "ISM", "ISS", "ISP", "MMS", "MMM", "MMP", "VSM", "VSS" };

        List<Type> m_supportedServices;

        public ScopeDataViewerLauncherService()
        {
            m_supportedServices = new List<Type>(1);
            m_supportedServices.Add(typeof(IFileViewerService));
        }

        #region IFileViewerService Members

        public ReadOnlyCollection<string> SupportedFileExtensions
        {
            // Copies the array into a new list on each read, so callers cannot change the shared
            // static array through the returned collection.
            get { return new List<String>(m_supported_File_Extensions).AsReadOnly(); }
        }

        public void ShowFile(string filePath)
        {
            Logger.WriteLine(" +++ Entering ScopeDataViewerLauncherService");
            ScopeViewerLauncher DataViewerLauncher = new ScopeViewerLauncher();
            Logger.WriteLine(" +++ ScopeDataViewerLauncherService:Show");
            DataViewerLauncher.Show(filePath);
        }

        #endregion

        #region IXtServiceProvider Members

        public void Initialize(IXtServiceBroker broker)
        {
        }

        public string Name
        {
            get { return "ScopeDataViewerLauncherServiceProvider"; }
        }

        public ReadOnlyCollection<Type> RequiredServices
        {
            // The service needs nothing from other services, so Initialize has nothing to fetch
            // from the broker.
            get { return new List<Type>(0).AsReadOnly(); }
        }

        public ReadOnlyCollection<Type> SupportedServices
        {
            get { return m_supportedServices.AsReadOnly(); }
        }

        #endregion

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            // Any other type, including ScopeDataViewerLauncherService itself, yields null.
            if (serviceType == typeof(IFileViewerService))
            {
                return this;
            }
            return null;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Do nothing
        }

        #endregion
    }
}
