// Stand-in for the larger workshop shell's services that the scanner module asks the broker for.
// The host's configuration loads it as an Xt service provider.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Dortatro.Interfaces.VehicleDocument;
using DortaTro.XtFramework;
using Renrizo.ShopStream.ReferenceWebInterfaces;
using ShopStreamXt.ServiceInterfaces;
using ShopStreamXt.ServiceInterfaces.VDoc;

namespace ShopStreamXt.HostServices
{
    public class HostServiceProvider : IXtServiceProvider, IVDocAccessor, IVDocController, IVehicleSelectionHandler,
        IReferenceWebIntegrator, IXtAuthorization
    {
        private static readonly Type[] Supported =
        {
            typeof(IVDocAccessor), typeof(IVDocController), typeof(IVehicleSelectionHandler),
            typeof(IReferenceWebIntegrator), typeof(IXtAuthorization),
        };

        private readonly Dictionary<string, string> localSelections = new Dictionary<string, string>();
        private IVDoc current = new VehicleDocument { IsNew = true, IsActive = true };
        private bool acceptChange = true;

        public event EventHandler<VDocEventArgs> VDocChanged;
        public event EventHandler<VDocEventArgs> VDocOpened;

        #region IXtServiceProvider

        /// <summary>
        /// The broker is ignored and RequiredServices is empty, so this provider depends on no
        /// other service.
        /// </summary>
        public void Initialize(IXtServiceBroker broker)
        {
        }

        public string Name
        {
            get { return "HostServices"; }
        }

        public ReadOnlyCollection<Type> RequiredServices
        {
            get { return new List<Type>().AsReadOnly(); }
        }

        public ReadOnlyCollection<Type> SupportedServices
        {
            get { return new List<Type>(Supported).AsReadOnly(); }
        }

        public object GetService(Type serviceType)
        {
            // Each of the five Supported types yields this same instance, so the document and the
            // selections are shared by every caller; any other type gives null.
            return Array.IndexOf(Supported, serviceType) >= 0 ? this : null;
        }

        public void Dispose()
        {
        }

        #endregion

        #region IVDocAccessor / IVDocController: one open work-in-progress document

        public IVDoc Current
        {
            get { return current; }
        }

        public bool AcceptChange
        {
            set { acceptChange = value; }
        }

        public VDocWIPRequest CreateVDocWIPRequest(int year, Guid vehicleId, int odometer, string make, string model, string subModel, string engine, string vin)
        {
            return new VDocWIPRequest
            {
                Year = year, VehicleId = vehicleId, Odometer = odometer, Make = make, Model = model,
                SubModel = subModel, Engine = engine, VIN = vin,
            };
        }

        /// <summary>
        /// Opens a new document for the requested vehicle, unless the active module refuses
        /// changes just now (AcceptChange false).
        /// </summary>
        public void Change(ref VDocWIPRequest request)
        {
            if (!acceptChange)
            {
                return;
            }
            // VehicleId from the request is not kept, and the odometer is stored as text, so 45000
            // becomes "45000".
            VehicleDocument vdoc = new VehicleDocument { IsNew = true, IsActive = true };
            vdoc.Techview.Year = request.Year;
            vdoc.Techview.Make = request.Make;
            vdoc.Techview.Model = request.Model;
            vdoc.Techview.SubModel = request.SubModel;
            vdoc.Techview.Engine = request.Engine;
            vdoc.Techview.VIN = request.VIN;
            vdoc.Techview.Odometer = request.Odometer.ToString();
            current = vdoc;
            localSelections.Clear();
            if (VDocChanged != null)
            {
                VDocChanged(this, new VDocEventArgs(current));
            }
        }

        public void Save()
        {
            if (current != null)
            {
                current.IsDirty = false;
            }
        }

        /// <summary>
        /// Closes the document; a deleted one is replaced by a new empty document, as the shell
        /// always has one open.
        /// </summary>
        public void Close()
        {
            current = new VehicleDocument { IsNew = true, IsActive = true };
            localSelections.Clear();
            if (VDocOpened != null)
            {
                VDocOpened(this, new VDocEventArgs(current));
            }
        }

        #endregion

        #region IVehicleSelectionHandler: the selections made for the open document

        public VehicleSelectionHandlerMode Mode { get; set; }

        public void ClearLocalSelections()
        {
            localSelections.Clear();
        }

        /// <summary>
        /// In TechWipMode the options already chosen for this document are matched again, so the
        /// module walks back to the same vehicle; in the other modes the module's user chooses.
        /// </summary>
        public void SelectMatching(string selectionTitle, List<IVehicleSelectionOption> options)
        {
            string selected;
            // For example, after NotifyLocalSelection("Make", "Ford") an option with Text "FORD"
            // is matched and the others are unmatched; outside TechWipMode the options are left as
            // they are.
            if (Mode != VehicleSelectionHandlerMode.TechWipMode || selectionTitle == null || !localSelections.TryGetValue(selectionTitle, out selected))
            {
                return;
            }
            foreach (IVehicleSelectionOption option in options)
            {
                option.Matched = string.Equals(option.Text, selected, StringComparison.OrdinalIgnoreCase);
            }
        }

        public void NotifyLocalSelection(string selectionTitle, string selectedText)
        {
            if (selectionTitle != null)
            {
                localSelections[selectionTitle] = selectedText;
            }
        }

        #endregion

        #region IReferenceWebIntegrator

        /// <summary>
        /// The repair information is not part of this suite: the search is reported, not run.
        /// </summary>
        public void LaunchReferenceSearch(string searchText)
        {
            MessageBox.Show("Reference search for \"" + searchText + "\": the repair information is not installed.",
                "Reference search", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region IXtAuthorization: the licence server is not here, so every request is refused

        /// <summary>
        /// The version and cryptSeed take no part: each call gets a token whose signature is null.
        /// </summary>
        public IXtAuthenticationToken IsFeatureAuthorized(string featureName, Version version, string cryptSeed)
        {
            return new RefusedToken(featureName, version);
        }

        public IXtAuthenticationToken IsFeatureAuthorized(string scannerDatabaseFileName, string cryptSeed)
        {
            return new RefusedToken(scannerDatabaseFileName, null);
        }

        private class RefusedToken : IXtAuthenticationToken
        {
            public RefusedToken(string featureName, Version featureVersion)
            {
                FeatureName = featureName;
                FeatureVersion = featureVersion;
            }

            public string FeatureName { get; private set; }
            public Version FeatureVersion { get; private set; }

            /// <summary>
            /// No signature: the request was not authorised.
            /// </summary>
            public string AuthenticationSignature
            {
                get { return null; }
            }
        }

        #endregion
    }
}
