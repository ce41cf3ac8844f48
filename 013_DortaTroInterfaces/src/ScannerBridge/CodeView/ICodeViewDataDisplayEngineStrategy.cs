/*
 * Shows the PID list for a code view, full or not.
 */
namespace DortaTro.Interfaces.ScannerBridge.CodeView
{
    public interface ICodeViewDataDisplayEngineStrategy
    {
        void DisplayPidList(bool fullList);
    }
}
