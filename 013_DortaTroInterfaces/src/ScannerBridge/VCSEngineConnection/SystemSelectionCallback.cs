namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Called back into the VCS engine when a system has been selected.
    /// </summary>
    public delegate void SystemSelectionCallback();
}
