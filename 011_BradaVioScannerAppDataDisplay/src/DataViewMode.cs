namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// How the workspace lays out the data item list and the graphs.
    /// </summary>
    public enum DataViewMode
    {
        TextOnly,
        GraphsOnly,
        TextAndGraphs,
        GraphsAndList
    }
}
