namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// One PID update from the VCS engine.
    /// </summary>
    public struct PidUpdateDataStruct
    {
    }
}
