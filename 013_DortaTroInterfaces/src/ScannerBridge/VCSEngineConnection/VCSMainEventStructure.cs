namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Callback structure the VCS engine calls into; each adaptor fills in its own handlers.
    /// </summary>
    public struct VCSMainEventStructure
    {
    }
}
