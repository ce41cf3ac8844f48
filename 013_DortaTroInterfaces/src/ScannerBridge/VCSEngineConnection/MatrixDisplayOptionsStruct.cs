namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Matrix display options from the VCS engine.
    /// </summary>
    public struct MatrixDisplayOptionsStruct
    {
    }
}
