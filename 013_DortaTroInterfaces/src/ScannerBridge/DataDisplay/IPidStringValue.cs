/*
 * A PID sample that holds a string value and its option index.
 */
namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    public interface IPidStringValue : IPidSample
    {
        string Value { get; }

        int OptionIndex { get; }
    }
}
