namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// One matrix display column from the VCS engine.
    /// </summary>
    public struct MatrixDisplayStruct
    {
    }
}
