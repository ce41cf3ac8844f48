namespace DortaTro.Interfaces.ScannerBridge
{
    /// <summary>
    /// Answers from the VIN summary screen: no, yes or shutdown.
    /// </summary>
    public enum VINSummaryResponse
    {
        No,
        Yes,
        Shutdown
    }
}
