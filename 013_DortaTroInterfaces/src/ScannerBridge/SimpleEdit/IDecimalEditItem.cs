/*
 * Decimal edit entry with a precision, a minimum and maximum, and a flag for range validation.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.ScannerBridge.SimpleEdit
{
    public interface IDecimalEditItem : IEditItem, INotifyPropertyChanged
    {   
        byte Precision { get; }

        double RangeMin { get; }

        double RangeMax { get; }

        bool ValidateRange { get; }
    }
}
