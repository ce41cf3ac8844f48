/*
 * Scanner keys, including None and a forced no.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public enum ScannerKey
    {
        None,
        No,
        Yes,
        Quit,
        Down,
        Up,
        Sg,
        AutoId,
        UpNodeRun,
        UpNode,
        ForceNo
    }
}
