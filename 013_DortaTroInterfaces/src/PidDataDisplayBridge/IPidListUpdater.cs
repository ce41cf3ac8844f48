namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    /// <summary>
    /// Guards PID list changes against user input. Start, then Finish, must wrap each update.
    /// </summary>
    public interface IPidListUpdater
    {
        /// <summary>
        /// Flags the system to accept no more user input
        /// </summary>
        void StartPidListUpdate();

        /// <summary>
        /// Flags the system to wait for any queued user input
        /// and to let further user input pass through
        /// </summary>
        void FinishPidListUpdate();

        /// <summary>
        /// Called to halt processing until the lock is finished
        /// </summary>
        void WaitForPidListUpdate();
    }
}
