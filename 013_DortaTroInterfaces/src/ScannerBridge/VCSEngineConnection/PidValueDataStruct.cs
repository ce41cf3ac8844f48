namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Value of one PID within a PID update.
    /// </summary>
    public struct PidValueDataStruct
    {
    }
}
