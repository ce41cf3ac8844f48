using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.ScannerBridge.SimpleEdit
{
    /// <summary>
    /// Represents how to display the Simple Edit Menu to the User
    /// </summary>
    /// <remarks>A read only instance contains an entered value. Contains the
    /// instructions for which of the user entry interfaces to display.</remarks>
    public interface ISimpleEditItem
    {
        /// <summary>
        /// Form text, and the decimal and masked entries it holds.
        /// </summary>
        string Title { get; }
        string ConfirmText { get; }
        string RejectText { get; }
        ReadOnlyCollection<IDecimalEditItem> DecimalEditItems { get; }
        ReadOnlyCollection<IMaskedEditItem> MaskedEditItems { get; }

        /// <summary>
        /// Items can only be added through these methods; the collections themselves are read-only.
        /// </summary>
        void AddDecimalEditItem(IDecimalEditItem decimalEditItem);

        void AddMaskedEditItem(IMaskedEditItem maskedEditItem);
    }
}
