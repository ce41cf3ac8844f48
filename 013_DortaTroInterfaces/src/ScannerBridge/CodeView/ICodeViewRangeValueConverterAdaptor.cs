/*
 * Converts a range value and unit, returning a bool; the results come back through out parameters.
 */
namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface ICodeViewRangeValueConverterAdaptor
    {
        bool ConvertCodeViewRangeValue(string unit, byte conversionType, string value, int decimalPlaces, out double convertedValue, out string convertedUnit);
    }
}
