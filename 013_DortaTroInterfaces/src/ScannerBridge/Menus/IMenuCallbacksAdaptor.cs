/*
 * Sets up callbacks from a PerformMenuSelectionStruct and resets them.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    public interface IMenuCallbacksAdaptor
    {
        void InitializeCallbacks(PerformMenuSelectionStruct menuStruct);

        void ResetCallbacks();
    }
}
