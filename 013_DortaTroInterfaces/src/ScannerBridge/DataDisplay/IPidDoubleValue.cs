/*
 * A PID sample that holds a numeric value, its decimal places and its text form.
 */
namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    public interface IPidDoubleValue : IPidSample
    {
        int DecimalPlaces { get; }

        double Value { get; }

        string StringValue { get; set; }
    }
}
