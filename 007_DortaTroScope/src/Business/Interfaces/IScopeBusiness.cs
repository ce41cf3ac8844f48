/*
 * Gathers the scope business layer into one contract. It inherits the settings, playback,
 * data-update, viewer and file command interfaces, then adds lifecycle and power calls, a menu,
 * handlers shaped (sender, args) so they can be subscribed to hardware, data and peripheral
 * events, and events raised toward the UI.
 */
using System;
using Microsoft.Win32;
using Dortatro.Scope.Common.Library;
using Dortatro.Scope.Hardware.Interface;
using Dortatro.Scope.Data.Interfaces;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Business.Interfaces
{

  // About box event
  public delegate void AboutBoxDataComplete(AboutBoxEventArgs eventArgs);

  public interface IScopeBusiness : IScopeBusinessSettingsCommands, IScopeBusinessPlaybackCommands, IScopeBusinessDataUpdate, IScopeBusinessViewer, IScopeBusinessFileCommands
  {
    #region Initialize/Cleanup
      /// <summary>
      /// Initialize and Close bracket the implementation's lifetime, separately from the Activate
      /// and Deactivate pair.
      /// </summary>
      void Initialize();
      void Close();
    #endregion

    #region Activate/Deactivate
      void Activate();
      void Deactivate();

      /// <summary>
      /// Takes Microsoft.Win32.PowerModes (Resume, Suspend or StatusChange), the value SystemEvents
      /// reports for power changes, so that value can be passed straight in.
      /// </summary>
      void HandlePowerMode(PowerModes mode);
      void PowerOff();
    #endregion

    /// <summary>
    /// Exposes a WinForms MenuStrip, so the business layer supplies menu items that a host form can
    /// display.
    /// </summary>
    System.Windows.Forms.MenuStrip Menu { get; }

    #region ScopeHardware event handlers
      void ScopeHardwareSwitcher_OnHardwareLayerChanged(object scopeController, HardwareLayerChangedEventArgs eventArgs);
      void ScopeHardware_OnOpenHardware(object scopeHardware, ScopeInstanceEventArgs eventArgs);
      void ScopeHardware_OnCloseHardware(object scopeHardware, ScopeInstanceEventArgs eventArgs);
      void ScopeHardware_OnStartRecording(object scopeHardware, EventArgs eventArgs);
      void ScopeHardware_OnStopRecording(object scopeHardware, EventArgs eventArgs);
      void ScopeHardware_OnStartPlaying(object scopeHardware, EventArgs eventArgs);
      void ScopeHardware_OnStopPlaying(object scopeHardware, EventArgs eventArgs);
      /// <summary>
      /// The ScopeData_ handlers mirror the ScopeHardware_ playing handlers, so playback start and
      /// stop can be reported from the data source as well as from the hardware.
      /// </summary>
      void ScopeData_OnStartPlaying(object scopeData, EventArgs eventArgs);
      void ScopeData_OnStopPlaying(object scopeData, EventArgs eventArgs);
      void ScopeHardware_OnStartManualSnapshot(object scopeHardware, EventArgs eventArgs);
      void ScopeHardware_OnEndManualSnapshot(object scopeHardware, EventArgs eventArgs);
      void ScopeHardware_OnAbortManualSnapshot(object scopeHardware, EventArgs eventArgs);
      void ScopeHardware_OnManualThresholdData(object sender, ManualThresholdEventArgs eventArgs);
      void ScopeHardware_OnProbeCalibrationUpdate(object scopeHardware, ProbeCalibrationUpdateEventArgs eventArgs);
      void ScopeHardware_OnDownloadCompleted(object scopeHardware, EventArgs eventArgs);
    #endregion

    #region ScopeViewer event handlers
      void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeBusiness, ScopeSettingsChangeEventArgs eventArgs);
    #endregion

    #region Property
      /// <summary>
      /// This property is write-only: callers can set the instance type but cannot read it through
      /// this interface.
      /// </summary>
      ScopeInstanceType ScopeInstanceType { set; }
    #endregion

    void ScopeHardware_PeripheralCommState(object sender, PeripheralCommunicationEventArgs eventArgs);

    #region Events
      /// <summary>
      /// AboutBoxDataComplete is the only delegate among these events that is declared in this
      /// file.
      /// </summary>
      event PlaybackStatusUpdate OnPlaybackStatusUpdate;
      event AboutBoxDataComplete OnAboutBoxDataComplete;
      event SaveConfiguration OnSaveConfiguration;
      event SaveSingleFrame OnSaveSingleFrame;
      event SaveAllFrames OnSaveAllFrames;
      event Print OnPrint;
      event ShowSetupUnits OnShowSetupUnits;
      event ShowSetupSnapshot OnShowSetupSnapshot;
      event ShowSetupIgnition OnShowSetupIgnition;
      event ShowAbout OnShowAbout;
      event CleanupWaveForm OnCleanupWaveForm;
      event ManualThresholdData OnManualThresholdData;

    #endregion
  }
}
