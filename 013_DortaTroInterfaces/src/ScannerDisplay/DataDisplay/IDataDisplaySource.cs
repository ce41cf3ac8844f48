namespace DortaTro.Interfaces.ScannerDisplay.DataDisplay
{
    /// <summary>
    /// Source of the data a data display shows.
    /// </summary>
    public interface IDataDisplaySource
    {
    }
}
