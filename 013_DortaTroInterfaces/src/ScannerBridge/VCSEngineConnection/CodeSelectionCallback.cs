namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Called back into the VCS engine when a code has been selected.
    /// </summary>
    public delegate void CodeSelectionCallback();
}
