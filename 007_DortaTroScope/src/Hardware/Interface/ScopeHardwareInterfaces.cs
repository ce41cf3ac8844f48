/*
 * Declares the hardware contract of the scope and the delegate types its events use.
 * IScopeHardware extends IScopeDataPlayback, so every hardware object also offers the playback
 * buffer positions, StartPlaying, StopPlaying and GetWaveforms. The Request methods are paired
 * with events of matching names, such as RequestUpdateWaveformValues and OnUpdateWaveformValues.
 * Open, Close, Suspend and Resume manage the device for a given ScopeInstanceType, and Open
 * reports its result as an OpenStatus. IScopeHardwareSwitcher changes the active hardware layer
 * and announces it through OnHardwareLayerChanged.
 */
using SOEM = Dortatro.Scope.Common.Library;
using SODI = Dortatro.Scope.Data.Interfaces;

namespace Dortatro.Scope.Hardware.Interface
{
    public interface IScopeHardware : global::Dortatro.Scope.Data.Interfaces.IScopeDataPlayback
    {
        #region Events
        event UpdateWaveformValues OnUpdateWaveformValues;
        event UpdateDigitalValues OnUpdateDigitalValues;
        event UpdateRpmValues OnUpdateRpmValues;
        event UpdateIgnitionDigitalValues OnUpdateIgnitionDigitalValues;
        event OpenHardware OnOpenHardware;
        event CloseHardware OnCloseHardware;
        event StartRecording OnStartRecording;
        event StopRecording OnStopRecording;
        event StartManualSnapshot OnStartManualSnapshot;
        event EndManualSnapshot OnEndManualSnapshot;
        event AbortManualSnapshot OnAbortManualSnapshot;
        event StartManualThreshold OnStartManualThreshold;
        event StopManualThreshold OnStopManualThreshold;
        event SOEM.ManualThresholdData OnManualThresholdData;
        event ProbeCalibrationUpdate OnProbeCalibrationUpdate;
        event ZoomProgressPercent OnZoomProgressPercent;
		
        /// <summary>
        /// Uses the standard System.EventHandler instead of a delegate declared in this file.
        /// </summary>
        event System.EventHandler DownloadCompleted;
		
        #endregion

        #region Methods
        void RequestUpdateWaveformValues();
		void RequestUpdateDigitalValues();
		void RequestUpdateRpmValues();
		void RequestUpdateBufferValues();
		/// <summary>
		/// Returns an OpenStatus instead of throwing, so callers must check it. Open is 0, the
		/// first member of that enum.
		/// </summary>
		global::Dortatro.Scope.Hardware.Interface.OpenStatus Open(SOEM.ScopeInstanceType scopeInstanceType);
		/// <summary>
		/// Takes the same ScopeInstanceType as Open, plus whether to power the device off.
		/// </summary>
		void Close(SOEM.ScopeInstanceType scopeInstanceType, bool powerOff);
		void Suspend();
		void Resume();
		bool IsOpen();
		void StartRecording();
		void StopRecording();
		bool IsRecording();
		bool IsPlaying();
		/// <summary>
		/// Takes a plain int percentage, which matches the form of the values in
		/// SnapshotPercentAfter; for example, Percent_30 cast to int gives 30.
		/// </summary>
		void StartManualShapshot(int percentAfter);
		/// <summary>
		/// One method both ends and aborts, chosen by the abort flag. The separate
		/// OnEndManualSnapshot and OnAbortManualSnapshot events cover the two outcomes.
		/// </summary>
		void EndManualShapshot(bool abort);
		/// <summary>
		/// Returns two threshold values and a slope through out parameters, so the method itself
		/// returns void.
		/// </summary>
		void DoAutomaticThreshold(SOEM.TraceId traceId, out SOEM.ThresholdValue value1, out SOEM.ThresholdValue value2, out SOEM.ThresholdSlope slope);
		void StartManualThreshold(SOEM.TraceId traceId);
		void StopManualThreshold();
		void ResetDigitalMinMaxValues();
		void ProbeCalibration(SOEM.TraceId traceId);
		/// <summary>
		/// Returns the chosen scale and passes back the measured min and max through out
		/// parameters.
		/// </summary>
		SOEM.TraceScale FindBestScale(SOEM.TraceId traceId, out float min, out float max);
		bool IsModuleHardwareType();
 		/// <summary>
 		/// Has the signature of ScopeSettingsChangeEvent, so it can be subscribed to
 		/// OnScopeSettingsChangeEvent of the business layer.
 		/// </summary>
 		void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeGraphBusiness, SOEM.ScopeSettingsChangeEventArgs eventArgs);
		/// <summary>
		/// Its single bool parameter matches the ModuleActivationStatusChange delegate, so it can
		/// serve as that delegate's target.
		/// </summary>
		void ScopeController_OnActivationStatusChange(bool isActivated);

		#endregion

		#region Properties
		string FirmwareVersion { get; }
		string EZFirmwareVersion {get;}
		string M4pFPGAFirmwareVersion { get; }
		string HardwareVersion { get; }
		double UpdateTimeSegment { get; set; }
		#endregion

	}

	public interface IScopeHardwareSwitcher
	{
		event HardwareLayerChanged OnHardwareLayerChanged;
		/// <summary>
		/// Takes both the new hardware type and a device name, and OnHardwareLayerChanged is raised
		/// for listeners.
		/// </summary>
		void SwitchHardwareLayer(SOEM.ScopeHardwareType newScopeHardareType, string newScopeDeviceName);
		
	}

    #region Delegates
    public delegate void UpdateWaveformValues(object scopeHardware, global::Dortatro.Scope.Common.Library.WaveformUpdateEventArgs eventArgs);
    public delegate void UpdateDigitalValues(object scopeHardware, global::Dortatro.Scope.Common.Library.DigitalUpdateEventArgs eventArgs);
    public delegate void UpdateStatus(object scopeHardware, global::Dortatro.Scope.Common.Library.StatusUpdateEventArgs eventArgs);
    public delegate void UpdateRpmValues(object scopeHardware, global::Dortatro.Scope.Common.Library.RpmUpdateEventArgs eventArgs);
    public delegate void UpdateIgnitionDigitalValues(object scopeHardware, global::Dortatro.Scope.Common.Library.IgnitionDigitalUpdateEventArgs eventArgs);
    public enum OpenStatus
    {
        Open,
        OpenNoComm,
        InUse,
        NoHardware,
        DownloadNeeded
    }

    public delegate void OpenHardware(object scopeHardware, global::Dortatro.Scope.Common.Library.ScopeInstanceEventArgs eventArgs);
    public delegate void CloseHardware(object scopeHardware, global::Dortatro.Scope.Common.Library.ScopeInstanceEventArgs eventArgs);
    public delegate void StartRecording(object scopeHardware, System.EventArgs eventArgs);
    public delegate void StopRecording(object scopeHardware, System.EventArgs eventArgs);
    public delegate void StartManualSnapshot(object scopeHardware, System.EventArgs eventArgs);
    public delegate void EndManualSnapshot(object scopeHardware, System.EventArgs eventArgs);
    public delegate void AbortManualSnapshot(object scopeHardware, System.EventArgs eventArgs);
    public delegate void StartManualThreshold(object scopeHardware, System.EventArgs eventArgs);
    public delegate void StopManualThreshold(object scopeHardware, System.EventArgs eventArgs);
    public delegate void ProbeCalibrationUpdate(object scopeHardware, global::Dortatro.Scope.Common.Library.ProbeCalibrationUpdateEventArgs eventArgs);
	public delegate void ZoomProgressPercent(int percent);
    public delegate void HardwareLayerChanged(object sender, global::Dortatro.Scope.Common.Library.HardwareLayerChangedEventArgs eventArgs);

    #endregion
}
