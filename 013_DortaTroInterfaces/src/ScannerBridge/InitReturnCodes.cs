/*
 * Outcomes of scanner Init: Success, SSMNotConnected or Error.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public enum InitReturnCodes
    {
        Success,
        SSMNotConnected,
        Error
    }
}
