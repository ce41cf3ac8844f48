namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Live data is read from a device while it is shown; static data was loaded whole from a file.
    /// </summary>
    public enum DisplayDataType
    {
        Live,
        Static
    }
}
