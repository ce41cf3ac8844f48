/*
 * Two contracts for the scope screen. IScopePresentation is what the host and business layer
 * drive: it receives waveform, digital, RPM, ignition, buffer, settings and playback updates
 * through handler-shaped methods, plus save, print, setup and about requests. It also takes
 * injected business objects and settings, and exposes its Control. IScopePresentationCommands is
 * the narrower surface handed to child controls, for layout flags, unit display and opening setup
 * forms.
 */
using Microsoft.Win32;

using Dortatro.Scope.Business.Interfaces;
using Dortatro.Scope.Common.Library;

using DortaTro.Interfaces.DaqDisplay;

using System.Windows.Forms;

namespace Dortatro.Scope.Presentation.Interfaces
{
    public interface IScopePresentation
    {
        bool IsScopeClosing { get; set; }
        /// <summary>
        /// These members take a sender and EventArgs, so business-layer events of matching delegate
        /// types can be subscribed to them directly.
        /// </summary>
        void ScopeBusiness_OnBusinessWaveformDataUpdate(object scopeBusiness, WaveformUpdateEventArgs eventArgs);
        void ScopeBusiness_OnBusinessDigitalDataUpdate(object scopeBusiness, DigitalUpdateEventArgs eventArgs);
        void ScopeBusiness_OnBusinessRpmDataUpdate(object scopeBusiness, RpmUpdateEventArgs eventArgs);
        void ScopeBusiness_OnBusinessIgnitionDigitalDataUpdate(object scopeBusiness, IgnitionDigitalUpdateEventArgs eventArgs);
        void ScopeBusiness_OnUpdateBufferValues(object sender, UpdateBufferValuesEventArgs eventArgs);
        void ScopeBusiness_OnLoadSettingsEvent(object scopeBusiness, System.EventArgs eventArgs);
        void ScopeBusiness_OnScopeSettingsChangeEvent(object scopeBusiness, ScopeSettingsChangeEventArgs eventArgs);
        void ScopeBusiness_OnPlaybackSatusUpdate(object scopeBusiness, PlaybackStatusUpdateEventArgs eventArgs);
        void ScopeBusiness_OnManualThresholdData(object sender, ManualThresholdEventArgs eventArgs);
        void ScopeBusiness_OnCleanupWaveForm(object sender, System.EventArgs eventArgs);
        /// <summary>
        /// Unlike its neighbours this one takes only the args, with no sender parameter.
        /// </summary>
        void ScopeBusiness_OnAboutBoxDataComplete(AboutBoxEventArgs eventArgs);

        /// <summary>
        /// PowerModes is the Microsoft.Win32 enum that SystemEvents.PowerModeChanged reports, so a
        /// host can forward Resume, StatusChange or Suspend here.
        /// </summary>
        void HandlePowerMode(PowerModes mode);
        void ScopeBusiness_OnSaveConfiguration();
        void ScopeBusiness_OnSaveSingleFrame();
        void ScopeBusiness_OnSaveAllFrames();
        void ScopeBusiness_OnSaveSnapshot();
        void SaveNotAvailable();
        void ScopeBusiness_OnPrint();
        void ScopeBusiness_OnShowSetupUnits();
        void ScopeBusiness_OnShowSetupSnapshot();
        void ScopeBusiness_OnShowSetupIgnition();
        void ScopeBusiness_OnShowAbout();

        /// <summary>
        /// ScopeBusiness and ScopeSettings are set-only, so the presentation never hands them back
        /// out through this interface.
        /// </summary>
        IScopeBusiness ScopeBusiness { set; }
        ScopeSettings ScopeSettings { set; }
        /// <summary>
        /// Get-only: the host reads the command object here and can pass it to the
        /// presentation-command setters on IGraphControlInterface, IDetailControl and
        /// IPresetPresentation.
        /// </summary>
        IScopePresentationCommands ScopePresentationCommands { get; }
        Control Control { get; }
        ScopeInstanceType ScopeInstanceType { set; }
        int CommandBarContextKey { set; }

        BreadcrumbTrailManager BreadcrumbTrailManager { set; }
        string CurrentBreadcrumbTrail { set; }
        void ScopeController_OnActivationStatusChange(bool isActivated);
        void ScopeHardwareSwitcher_OnHardwareLayerChanged(object scopeHardwareSwitcher, HardwareLayerChangedEventArgs eventArgs);
        /// <summary>
        /// Progress is passed as an int percent.
        /// </summary>
        void ScopeData_OnOnSaveAllFramesProgressPercent(int percent);
        void ScopeHardware_OnZoomProgressPercent(int percent);
        void Close();
        void MeterStateChanged(MeterState meterState);
        void RemoveModelessZoomForm();
        void HideTopToolStripPanel();
        void ClearScopeCommandbarButton();
    }

    /// <summary>
    /// Shared state and actions that child controls call back into; IsScopeClosing and
    /// RemoveModelessZoomForm are also declared on IScopePresentation.
    /// </summary>
    public interface IScopePresentationCommands
    {
        bool Grid { get; set; }
        bool RpmVisible { get; set; }
        bool DigitalISVisible { get; set; }
        bool DetailVisible { get; set; }
        bool InvertColors { get; set; }
        /// <summary>
        /// AllInOne, Rows and Columns are read-only here and change together only through
        /// SetRowsColumns, so one call sets the whole layout.
        /// </summary>
        bool AllInOne { get; }
        bool IsScopeClosing { get; set; }
        int Rows { get; }
        int Columns { get; }
        void SetRowsColumns(bool allInOne, int rows, int columns);
        /// <summary>
        /// Setup and display units are kept separately; IDetailControl.ShowTraceScaleDisplayAs is a
        /// setter for the display one.
        /// </summary>
        ShowUnits ShowTraceScaleSetupAs { get; set; }
        ShowUnits ShowTraceScaleDisplayAs { get; set; }
        /// <summary>
        /// Takes the parent Control for the modeless form; RemoveModelessZoomForm dismisses it.
        /// </summary>
        void ShowModelessZoomForm(Control parent);
        void RemoveModelessZoomForm();
        void ShowPreferenceForm();
        bool ShowTracesForm(int traceTabId, bool showExit);
        bool ShowTraceProbeForm(TraceId id, bool showExit);
        bool ShowTraceScaleForm(TraceId id, bool showExit);
        bool ShowTraceManualThresholdForm(TraceId id, bool showExit);
        void ReloadFactoryDefaultSettings();
        bool ShowSweepForm(bool showExit);
        bool ShowTriggerForm(bool showExit);
        bool ShowViewForm(int viewTabId);
        bool ShowIgnitionCylinderForm(bool showExit);
        bool ShowTriggerCylinderForm(bool showExit);
        bool ShowFiringOrderForm(bool showExit);
        bool ShowSetupForm(int setupTabId);
        void DisplayManualThresholdData(ManualThresholdEventArgs eventArgs);
        void ZoomLinePosition(bool drag, int position);
        void CursorLinePosition(bool drag, CursorId id, int position);
        void Print();
        void UpdateTouchButtonImage();
        void ClearScopeCommandbarButton();
    }
}
