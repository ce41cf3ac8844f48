namespace DortaTro.Interfaces.AdHocMessaging
{
    /// <summary>
    /// Handles the retrieval of ad hoc messages from the active Vehicle IO.
    /// </summary>
    public interface IDirectAdHocMessageService
    {
        /// <summary>
        /// Gets whether the service is checking for messages.
        /// 
        /// This is a short term solution so that consumer code know when to call ConfirmNoMessageAvailable().
        /// In the future we probably want to change this so that no long term messages are sent via direct
        /// connection, then we can always call ConfirmNoMessageAvailable() when we get EnhancedDiagnostics.DataAcquired.
        /// </summary>
        bool IsChecking { get; }

        /// <summary>
        /// Asynchronously requests a message.
        /// 
        /// The promise to do so must be kept. The immediate effect is that an inProgress event will be
        /// sent to the renderer. When the message has completed, the result of the request will be
        /// transmitted with a dataDisplayMessage event.
        /// </summary>
        void GetMessage();

        /// <summary>
        /// Confirms that there is no message available from the Vehicle IO. This is required in situations
        /// where EnhancedDiagnostics.DataAcquired will not be sent.
        /// </summary>
        void ConfirmNoMessageAvailable();
    }
}
