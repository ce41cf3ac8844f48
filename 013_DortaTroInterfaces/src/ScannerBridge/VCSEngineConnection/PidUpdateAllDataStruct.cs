namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// One PID update from the VCS engine, covering all PIDs of the frame.
    /// </summary>
    public struct PidUpdateAllDataStruct
    {
    }
}
