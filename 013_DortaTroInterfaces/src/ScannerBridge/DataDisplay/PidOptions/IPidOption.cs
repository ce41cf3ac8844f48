/*
 * One PID option, identified by its index and its string value.
 */
namespace DortaTro.Interfaces.ScannerBridge.DataDisplay.PidOptions
{
    public interface IPidOption
    {
        int Index { get; }

        string Value { get; }
    }
}
