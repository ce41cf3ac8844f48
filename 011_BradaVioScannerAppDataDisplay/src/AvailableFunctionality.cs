namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// What the hosting application offers around the data display.
    /// </summary>
    public enum AvailableFunctionality
    {
        Full,
        LogFileViewer
    }
}
