/*
 * Contract to run a selection menu, clear its list and signal a restart.
 */
using System;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface IDBSelectionMenuAdaptor
    {
        event EventHandler Restart;

        void Run();

        void ClearSelectionList();
    }
}
