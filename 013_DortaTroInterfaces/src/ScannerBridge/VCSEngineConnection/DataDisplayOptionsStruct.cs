namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Data display options the VCS engine sets up.
    /// </summary>
    public struct DataDisplayOptionsStruct
    {
    }
}
