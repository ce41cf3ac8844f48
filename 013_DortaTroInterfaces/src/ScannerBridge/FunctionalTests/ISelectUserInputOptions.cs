/*
 * Contract for selecting a functional test user input option by integer value.
 */
namespace DortaTro.Interfaces.ScannerBridge.FunctionalTests
{
    public interface ISelectUserInputOptions
    {
        void SelectUserInputOption(int value);
    }
}
