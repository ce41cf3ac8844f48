namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// A PID the user can select for the custom PID list.
    /// </summary>
    public class SelectablePid
    {
    }
}
