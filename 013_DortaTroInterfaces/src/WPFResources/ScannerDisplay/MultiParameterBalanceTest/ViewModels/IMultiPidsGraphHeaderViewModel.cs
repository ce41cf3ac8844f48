/*
 * Header for a multi-PID graph: a name, current, minimum and maximum values, and instruction text.
 */
namespace DortaTro.Interfaces.WPFResources.ScannerDisplay.MultiParameterBalanceTest.ViewModels
{
    public interface IMultiPidsGraphHeaderViewModel
    {
        string Name { get; }
        double CurrentValue { get; }
        double MinimumValue { get; }
        double MaximumValue { get; }
        string InstructionText { get; }
    }
}
