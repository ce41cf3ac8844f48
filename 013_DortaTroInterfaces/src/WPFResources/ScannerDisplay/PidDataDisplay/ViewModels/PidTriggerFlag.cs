/*
 * Enumerates the trigger condition of a PID: none, set, or breached.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public enum PidTriggerFlag
    {
        None,
        TriggerSet,
        TriggerBreached
    }
}
