namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Callbacks the VCS engine needs before the main event structure is set up.
    /// </summary>
    public struct VCSInitialEventStructure
    {
    }
}
