// Stand-in for the service interfaces of the larger workshop shell (not in this suite) that the
// scanner module takes from the broker or implements for that shell. Members as the module calls
// them.
using System;
using System.Collections.Generic;

namespace ShopStreamXt.ServiceInterfaces
{
    /// <summary>
    /// How far the shell's vehicle selection steers a module's own vehicle menus.
    /// </summary>
    public enum VehicleSelectionHandlerMode
    {
        TechWipMode,
        FullControl,
        NoControl,
        GoBack,
    }

    /// <summary>
    /// One option of a module's vehicle menu, offered to the shell to be matched.
    /// </summary>
    public interface IVehicleSelectionOption
    {
        string Text { get; }
        bool Matched { get; set; }
    }

    /// <summary>
    /// The shell's vehicle selection, shared by the modules that select vehicles.
    /// </summary>
    public interface IVehicleSelectionHandler
    {
        VehicleSelectionHandlerMode Mode { get; set; }
        void ClearLocalSelections();
        void SelectMatching(string selectionTitle, List<IVehicleSelectionOption> options);
        void NotifyLocalSelection(string selectionTitle, string selectedText);
    }

    /// <summary>
    /// A module that follows links (codes) clicked in its views.
    /// </summary>
    public interface INavigationLinkHandler
    {
        bool FollowLink(string linkText);
    }

    /// <summary>
    /// The scanner as other parts of the shell start it.
    /// </summary>
    public interface IScannerIntegrator
    {
        void LaunchScannerDirectObdMode();
    }
}

namespace ShopStreamXt.ServiceInterfaces.VDoc
{
    using Dortatro.Interfaces.VehicleDocument;

    public class VDocEventArgs : EventArgs
    {
        private readonly IVDoc vdoc;

        public VDocEventArgs(IVDoc vdoc)
        {
            this.vdoc = vdoc;
        }

        public IVDoc VDoc
        {
            get { return vdoc; }
        }
    }

    /// <summary>
    /// The vehicle document (work in progress) the shell has open.
    /// </summary>
    public interface IVDocAccessor
    {
        IVDoc Current { get; }
        bool AcceptChange { set; }
        event EventHandler<VDocEventArgs> VDocChanged;
        event EventHandler<VDocEventArgs> VDocOpened;
    }

    /// <summary>
    /// A request to open a new work-in-progress vehicle document.
    /// </summary>
    public class VDocWIPRequest
    {
        public int Year;
        public Guid VehicleId;
        public int Odometer;
        public string Make;
        public string Model;
        public string SubModel;
        public string Engine;
        public string VIN;
    }

    /// <summary>
    /// Opens, saves and closes vehicle documents.
    /// </summary>
    public interface IVDocController
    {
        VDocWIPRequest CreateVDocWIPRequest(int year, Guid vehicleId, int odometer, string make, string model, string subModel, string engine, string vin);
        void Change(ref VDocWIPRequest request);
        void Save();
        void Close();
    }
}

namespace Renrizo.ShopStream.ReferenceWebInterfaces
{
    /// <summary>
    /// Searches the repair information for a text (a trouble code).
    /// </summary>
    public interface IReferenceWebIntegrator
    {
        void LaunchReferenceSearch(string searchText);
    }
}
