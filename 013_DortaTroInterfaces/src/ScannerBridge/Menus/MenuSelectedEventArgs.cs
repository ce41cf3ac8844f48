using System;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    /// <summary>
    /// Raised when a menu item has been selected.
    /// </summary>
    public class MenuSelectedEventArgs : EventArgs
    {
    }
}
