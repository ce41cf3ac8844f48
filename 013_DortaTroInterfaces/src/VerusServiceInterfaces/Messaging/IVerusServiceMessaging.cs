namespace VerusServiceInterfaces.Messaging
{
    /// <summary>
    /// Entry point for starting a licence activation that lasts a limited period.
    /// </summary>
    public interface IVerusServiceMessaging
    {
        /// <summary>
        /// Used to staart licensing.
        /// </summary>
        void StartLimitedPeriodActivation();
    }
}
