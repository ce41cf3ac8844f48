/*
 * Answers from a message screen: no, yes or shutdown.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public enum MessageScreenResponse
    {
        No,
        Yes,
        Shutdown
    }
}
