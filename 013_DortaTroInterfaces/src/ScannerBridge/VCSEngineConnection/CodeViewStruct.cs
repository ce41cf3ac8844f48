namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Code view data as handed over by the VCS engine.
    /// </summary>
    public struct CodeViewStruct
    {
    }
}
