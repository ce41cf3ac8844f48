/*
 * Enumerates the trigger button's states: disabled, enabled, or armed.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public enum TriggerButtonState
    {
        Disabled,
        Enabled,
        Armed
    }
}
