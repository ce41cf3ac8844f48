using System;
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    /// <summary>
    /// ICodeList.CodeList objects can be returned in response to different vcs calls
    /// It is reusable for each different code list response if
    /// Title exists
    /// One or more Items exist in CodeListItems
    /// ICodeListItem has a CodeNumber, CodeId, and a collection of ICodeListAttribute
    /// Each ICodeListAttribute has a AttributeType and AttributeValue where AttributeType is an enum that matches theh key or label part of BIN files element
    /// </summary>
    public interface ICodeList
    {
        /// <summary>
        /// Raised after items are added.
        /// </summary>
        event EventHandler CodeListUpdated;

        string Title { get; }

        IEnumerable<ICodeListItem> CodeListItems { get; }

        bool HasItems { get; }

        void AddCodeListItems(IEnumerable<ICodeListItem> items);

        /// <summary>
        /// Looks up a code's index by its codeId.
        /// </summary>
        int IndexOf(int codeId);
    }
}
