namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// This interface is used as a work around solution for the Key Differences between Near and Far.
    /// The "Live Data" Is like the New PID Editor and the "List" is like the DataList Page.
    /// When in ALL PIDs "Live Data" or Selected List: they always stop and restart the PIDs, in any cases.
    /// When in Custom List "Live Data": They do not stop the PIDs after the user done with selecting pids to add.
    /// This logic will ensures the compatibility among DataList page and PID Editor page defined in Near and Far.
    /// Near and Far have similar page/functionalities but handles certain function differently.
    /// </summary>
    public interface ICompatibilityDataDisplayEngineController
    {
        /// <summary>
        /// Stops updating PIDs from Data Display SVL(even when "On") even when
        /// DataDisplayEngineController.FreezeFrame = false
        /// </summary>
        /// <remarks>SetupEventSinkHanders must be called first.</remarks>
        void StopReadingPids();

        /// <summary>
        /// Stop then continue to update PID data from Data Display SVL if PIDs were being
        /// updated "On" before StopReadingPids was called.
        /// Otherwise, if PIDs were frozen before StopReadingPids, reading PIDs
        /// is stopped.
        /// </summary>
        /// <remarks>Will invoke VCSMainEventStructure.DataDisplayEngineController.Start_Stop_DataDisplay</remarks>
        void StopReadingPidsContinue();
    }
}
