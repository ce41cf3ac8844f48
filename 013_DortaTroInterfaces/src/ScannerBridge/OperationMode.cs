/*
 * Whether the tool runs in scanner or OBD mode.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public enum OperationMode
    {
        SCANNER,
        OBD,
    }
}
