using BradaVio.Interfaces.ActionSelectionSMK;
using System.Collections.ObjectModel;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    /// <summary>
    /// One fault code with its attributes.
    /// </summary>
    public interface ICodeListItem
    {
        string CodeNumber { get; }
        int CodeId { get; }
        bool IsOBD { get; }

        bool HasBlankTitle { get; }

        /// <summary>
        /// Build a code description from the code list attributes that are displayed on the code list screen.
        /// </summary>
        /// <por>"P7999</por> <por>SystemControlLow</por> <por>Pri:M High:24V Low:14.4V"</por>
        /// <summary>
        /// The code number, and code description joined with newlines.
        /// </summary>
        string CodeDescription { get; }
        Collection<ICodeListAttribute> CodeListAttributeList { get; }

        /// <summary>
        /// Sets the value of the attribute of the given type.
        /// </summary>
        void SetAttributeValue(CodeAttributeType attributeType, string value);
    }
}
