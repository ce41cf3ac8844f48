namespace DortaTro.Interfaces.ScannerBridge.VCSEngineConnection
{
    /// <summary>
    /// Data the VCS engine saves or retrieves.
    /// </summary>
    public struct VCSDataSaveRetrieveStruct
    {
    }
}
