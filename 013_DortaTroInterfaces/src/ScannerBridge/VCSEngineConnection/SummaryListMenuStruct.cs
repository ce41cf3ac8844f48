namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Summary list menu as handed over by the VCS engine.
    /// </summary>
    public struct SummaryListMenuStruct
    {
    }
}
