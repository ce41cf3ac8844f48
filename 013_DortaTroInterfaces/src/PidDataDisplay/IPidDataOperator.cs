using System;

namespace DortaTro.Interfaces.PidDataDisplay
{
    /// <summary>
    /// It manages child ItemsControl insertion to be called by whatever logic
    /// that decides if a newDataFrame event starts a new AutoGrouper or passes the frame data to the current AutoGrouper
    /// </summary>
    public interface IPidDataOperator
    {
        /// <summary>
        /// Raised once a clear request is confirmed; ClearRequested only starts that process.
        /// </summary>
        event EventHandler ClearConfirmed;

        void ClearRequested();
        /// <summary>
        /// This method must only be called after AutoGrouping has completed
        /// otherwise null ref exceptions will be thrown
        /// </summary>
        void Pause(int pauseFrame);

        /// <summary>
        /// This method has no effect if the PidDataOperation is not currently paused
        /// </summary>
        void UnPause();

        /// <summary>
        /// If we're in save data mode, then grab Pid values from the autoGrouper
        /// and convert autoGrouper values to non autoGrouper values
        /// then send to the saveData processor for saving up to frame
        /// </summary>
        void CommitValues(int frame);
    }
}
