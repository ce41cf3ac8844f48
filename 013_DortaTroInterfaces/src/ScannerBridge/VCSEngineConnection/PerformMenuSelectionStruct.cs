namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Menu selection callbacks of the VCS engine.
    /// </summary>
    public struct PerformMenuSelectionStruct
    {
    }
}
