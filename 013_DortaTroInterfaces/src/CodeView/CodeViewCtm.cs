using System;
using System.Collections.Generic;
using System.ComponentModel;
using DortaTro.Interfaces.WebServices.VehicleIdConverter;
using DortaTro.Interfaces.WebServices.CtmSmartData;

namespace DortaTro.Interfaces.CodeView
{
    /// <summary>
    /// CodeViewMenu code number flag
    /// </summary>
    public enum CodeViewCtmError
    {
        /// <summary>
        /// InProgress is 0, so an unset error reads as loading, not as success.
        /// </summary>
        InProgress,
        NoError,
        NoSmartDataAvailable,
        NoRepairOrder,
        NoWifi,
        VehicleConverterWebServiceFailed,
        NoVehicleConfiguration,
        MultipleVehicleConfigurations,
        CtmSmartDataWebServiceFailed,
        /// <summary>
        /// Set when a newer request replaced this one.
        /// </summary>
        CancelledBySubsequentCall,
        Expired,
        DeviceNotFound,
        BundleVersionMismatch,
        OAuthOtherIssue,
        Unsubscribed,
        Timeout
    };

    /// <summary>
    /// Service to manage CodeView data.
    /// </summary>
    public interface ICodeViewCtmModel
    {
        /// <summary>
        /// Occurs when the data is changed.
        /// </summary>
        event EventHandler DataChanged;

        /// <summary>
        /// M1 Vehicle Id configurations to populate screen
        /// </summary>
        List<VehicleConfiguration> VehicleConfigurations { get; }

        /// <summary>
        /// CTM data to populate screen
        /// </summary>
        List<CtmSmartData> CtmSmartData { get; }
               
        /// <summary>
        /// CodeView CTM error to pass to screen
        /// </summary>
        CodeViewCtmError CtmError { get; }

        /// <summary>
        /// Sets the error, configurations and CTM data together so DataChanged listeners see a
        /// consistent set.
        /// </summary>
        void SetCtmData(CodeViewCtmError codeViewCtmError, List<VehicleConfiguration> vehicleConfiguration, List<CtmSmartData> ctmSmartData);
    }

    /// <summary>
    /// Service that provides CTM data
    /// </summary>
    public interface ICodeViewGuidedCtmDataService
    {
        /// <summary>
        /// Occurs when Ctm data is retrieved.
        /// </summary>
        event EventHandler LoadingComplete;

        /// <summary>
        /// The results of the last GetCtmData call. Read them after LoadingComplete is raised.
        /// </summary>
        List<VehicleConfiguration> CtmVehicleAttributes { get; }
        List<CtmSmartData> CtmSmartDataList { get; }
        CodeViewCtmError CtmErrorStatus { get; }

        /// <summary>
        /// Starts loading CTM data for a system and trouble code. Completion is signalled by
        /// LoadingComplete.
        /// </summary>
        void GetCtmData(string system, string troubleCode);
    }

    /// <summary>
    /// Main Ctm sub view
    /// </summary>
    public interface ICodeViewCtmViewController : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when the CTM view is being shown.
        /// </summary>
        event EventHandler ShowingCodeViewCtm;

        // Current view that is shown
        Type CurrentCtmSubViewType { get; }

        // View to determine if Exit button should be enabled
        bool IsExitCommandEnabled { get; }
        /// <summary>
        /// Shows the CTM view.
        /// </summary>
        void ShowCtmView();
    }
}
