/*
 * Describes a stepper-style input: the displayed text and current value, plus increment and
 * decrement commands, each with a flag saying whether it is enabled.
 */
using System.Windows.Input;

namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.PidDataDisplay.ViewModels
{
    public interface IUserInputControlViewModel
    {
        string DisplayText { get; }
        string InputValue { get; }
        bool IsDecrementValueEnabled { get; }
        bool IsIncrementValueEnabled { get; }
        ICommand DecrementValueCommand { get; }
        ICommand IncrementValueCommand { get; }
    }
}
