using System;
using System.Collections.Generic;
using Prism.Events;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Live data display controller exposed to the user interface.
    /// </summary>
    public interface IVcsDataDisplayEngineController
    {
        /// <summary>
        /// Raised with the new frame number when SetFrameWithChangedEvent is called.
        /// </summary>
        event EventHandler<DataEventArgs<int>> FrameChanged;

        event EventHandler DisplayCustomizePidList;

        event EventHandler<PidListResetEventArgs> PidListReset;

        event EventHandler PidListDisplay;

        event EventHandler PidListAvailable;

        event EventHandler Destroy;

        int Frame { get; }

        bool FreezeFrame { get; }

        bool ShowGraphs { get; }

        bool IsTitleDisplayable { get; }

        IEnumerable<IPid> PidList { get; }

        string DataListTitle { get; }

        void SetFrameWithChangedEvent(int newFrameValue);

        void ClearPidData();

        /// <summary>
        /// Like DataDisplayEngineController.Start_Stop_DataDisplay() pausing the pid data from VCSEngine so you can clear the data
        /// </summary>
        void PausePidData();

        /// <summary>
        /// Instructs the VCS Engine to display the Custom Pid List
        /// </summary>
        void DisplayCustomPidList();

        /// <summary>
        /// Start_Stop_DataDisplay() to resume getting pid data from VCSEngine
        /// </summary>
        void UnPausePidData();

        /// <summary>
        /// Stops the thread that applies PID updates.
        /// </summary>
        void StopWorkerThread();

        void ClearPidList();
    }
}
