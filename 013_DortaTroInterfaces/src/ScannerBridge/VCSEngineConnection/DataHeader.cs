namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Header that identifies saved VCS engine data.
    /// </summary>
    public struct DataHeader
    {
    }
}
