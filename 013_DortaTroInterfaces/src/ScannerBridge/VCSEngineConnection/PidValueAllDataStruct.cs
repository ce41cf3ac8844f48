namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Value of one PID within a full PID update.
    /// </summary>
    public struct PidValueAllDataStruct
    {
    }
}
