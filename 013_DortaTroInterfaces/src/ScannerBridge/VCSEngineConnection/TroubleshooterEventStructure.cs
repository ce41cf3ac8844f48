namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Callback structure the troubleshooter engine calls into.
    /// </summary>
    public struct TroubleshooterEventStructure
    {
    }
}
