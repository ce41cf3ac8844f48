namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// The kind of value a data item holds.
    /// </summary>
    public enum SampleType
    {
        Unknown,
        Numeric,
        String
    }
}
