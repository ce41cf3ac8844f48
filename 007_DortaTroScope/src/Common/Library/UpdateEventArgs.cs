namespace Dortatro.Scope.Common.Library
{
    using System;
    using DortaTro.Interfaces.PeripheralManager;

    /// <summary>
    /// New meter readings, sent from the hardware through the business layer to the display.
    /// </summary>
    public class DigitalUpdateEventArgs : EventArgs
    {
        public DigitalUpdateEventArgs()
        {
            TimeStamp = DateTime.Now;
        }

        public DigitalValueList DigitalValueList { get; set; }
        public IgnitionDigitalValueList IgnitionDigitalValueList { get; set; }
        public RpmValueList RpmValueList { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    /// <summary>
    /// New engine speed readings.
    /// </summary>
    public class RpmUpdateEventArgs : EventArgs
    {
        public RpmUpdateEventArgs()
        {
            TimeStamp = DateTime.Now;
        }

        public RpmValueList RpmValueList { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    /// <summary>
    /// Result of a probe calibration on one trace, with the settings it was made under.
    /// </summary>
    public class ProbeCalibrationUpdateEventArgs : EventArgs
    {
        public ProbeCalibrationUpdateEventArgs(TraceId traceId, bool calibrated, ScopeSettings scopeSettings)
        {
            TraceId = traceId;
            Calibrated = calibrated;
            ScopeSettings = scopeSettings;
        }

        public TraceId TraceId { get; private set; }
        public bool Calibrated { get; private set; }
        public ScopeSettings ScopeSettings { get; private set; }
    }

    /// <summary>
    /// What the playback tool strip may offer and what is running, whether another instance holds
    /// the scope (viewer restricted), whether hardware was found or needs a download, stamped with
    /// the time it was made so the display can drop statuses that arrive late.
    /// </summary>
    public class PlaybackStatusUpdateEventArgs : EventArgs
    {
        public PlaybackStatusUpdateEventArgs(bool canRecord, bool currentlyRecording, bool canPlay, bool currentlyPlaying,
            bool isViewerRestricted, bool isHardwareFound, bool isDownloadNeeded, PeripheralCommunicationState peripheralCommState)
        {
            CanRecord = canRecord;
            CurrentlyRecording = currentlyRecording;
            CanPlay = canPlay;
            CurrentlyPlaying = currentlyPlaying;
            IsViewerRestricted = isViewerRestricted;
            IsHardwareFound = isHardwareFound;
            IsDownloadNeeded = isDownloadNeeded;
            PeripheralCommState = peripheralCommState;
            TimeStamp = DateTime.Now;
        }

        public bool CanRecord { get; private set; }
        public bool CurrentlyRecording { get; private set; }
        public bool CanPlay { get; private set; }
        public bool CurrentlyPlaying { get; private set; }
        public bool IsViewerRestricted { get; private set; }
        public bool IsHardwareFound { get; private set; }
        public bool IsDownloadNeeded { get; private set; }
        public PeripheralCommunicationState PeripheralCommState { get; private set; }
        public DateTime TimeStamp { get; private set; }
    }
}
