/*
 * Exposes the first line of text for an exceed warning in custom PID selection.
 */
namespace DortaTro.Interfaces.WPFResources.CustomPidSelection.ViewModels
{
    public interface ICustomPidSelectionExceedWarningViewModel
    {
        string WarningMessageLineOne { get; }
    }
}
