using System.ComponentModel;

namespace DortaTro.Interfaces.ScannerBridge.SimpleEdit
{
    /// <summary>
    /// Represents the information for a user entry choice
    /// </summary>
    /// <remarks>This is the base class for MaskedEntryItem and DecimalEntryItem</remarks>
    public interface IEditItem : INotifyPropertyChanged
    {
        /// <summary>
        /// ItemValue holds the text the user has typed in.
        /// </summary>
        ushort ItemId { get; }
        string ItemDescription { get; }
        string ItemValue { get; set; }
    }

    /// <summary>
    /// Which kind of entry form to show; the numbers match the scanner's values.
    /// </summary>
    public enum EditItemType
    {
        Masked = 0,
        Decimal = 1
    }
}
