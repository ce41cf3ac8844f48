/*
 * One printable vehicle system in a code list: its id, item count, names, information text,
 * attributes and code items. It also has selectable and OBD flags and an error state typed as
 * ProgressiveDisplayState.
 */
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Interfaces.ScannerDisplay.Printing;
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ICodeSystem : IPrintable
    {
        int Id { get; }

        int ItemCount { get; set; }

        /// <summary>
        /// E.g. battery info
        /// </summary>
        string Information { get; set; }

        /// <summary>
        /// Read-only, unlike SystemName and SubSystemName, which are settable.
        /// </summary>
        string SystemFullName { get; }
        string SystemName { get; set; }
        string SubSystemName { get; set; }

        List<ICodeSystemAttribute> Attributes { get; }

        List<ICodeListItem> CodeListItems { get; }

        bool IsSelectable { get; }
        bool IsOBD { get; set; }
        ProgressiveDisplayState Error { get; set; }

        string AttributeDescription { get; set; }
    }
}
