namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Identity of a PID as the scanner reports it.
    /// </summary>
    public interface IPidIdentifiable
    {
        /// <summary>
        /// This Id matches the Scanner ID Code
        /// </summary>
        int PidId { get; }

        /// <summary>
        /// Pid.MasterName is sent in from the Scanner and varies by manufacturer.
        /// However, this PidName may not match the Description Name used in the
        /// display based on data requirements.
        /// </summary>
        string PidName { get; }
    }
}
