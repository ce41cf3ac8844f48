/*
 * Current user input value as text, plus flags for whether it can be modified, incremented or
 * decremented.
 */
namespace DortaTro.Interfaces.ScannerBridge.FunctionalTests
{
    public interface IUserInputValue
    {
        string CurrentValue { get; }
        bool CanModify { get; }
        bool EnableIncrement { get; }
        bool EnableDecrement { get; }
    }
}
