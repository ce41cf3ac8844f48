using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge
{
    /// <summary> Scanner key enumerates the keys that trigger programmed actions in the Scanner. </summary>
    public enum ScannerKey
    {
        /// <summary>
        /// Order sets the byte sent to the firmware by SendKey, so do not reorder.
        /// </summary>
        None,
        No,
        Yes,
        Quit,
        Down,
        Up,
        Sg,
        AutoId,
        UpNodeRun,
        UpNode,
        ForceNo
    }
}
