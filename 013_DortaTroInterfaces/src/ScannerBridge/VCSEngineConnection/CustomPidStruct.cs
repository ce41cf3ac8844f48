namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// One custom PID entry from the VCS engine.
    /// </summary>
    public struct CustomPidStruct
    {
    }
}
