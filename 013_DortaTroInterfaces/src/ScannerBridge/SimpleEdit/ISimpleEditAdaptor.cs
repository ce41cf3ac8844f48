/*
 * Drives a simple edit session. It signals which edit item type to show, exposes the current edit
 * item and applies new string values to items. It then commits or cancels the edit.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.SimpleEdit
{
    public interface ISimpleEditAdaptor
    {
        event EventHandler<DataEventArgs<EditItemType>> ShowSimpleEditMenuCalled;

        ISimpleEditItem SimpleEditItem { get; }

        void UpdateItem(IEditItem editItem, string newStringValue);
        
        void SetupEventStructureHandlers(ref VCSMainEventStructure eventStructure);

        void CommitEdit();

        void CancelEdit();
    }
}
