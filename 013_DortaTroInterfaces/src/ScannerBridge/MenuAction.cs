/*
 * Actions a menu can take, from select and reject to smart jobs.
 */
namespace DortaTro.Interfaces.ScannerBridge
{
    public enum MenuAction
    {
        Select,
        Reject,
        Quit,
        AutoId,
        SystemTag,
        SmartFt,
        SmartJobs
    }
}
