using System;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    /// <summary>
    /// Raised when the display is to switch to the menu view.
    /// </summary>
    public class SwitchToWpfMenuViewEventArgs : EventArgs
    {
    }
}
