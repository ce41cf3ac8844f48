using System;

namespace DortaTro.Interfaces.ScannerBridge.Menus
{
    /// <summary>
    /// Raised when a menu is available.
    /// </summary>
    public class MenuAvailableEventArgs : EventArgs
    {
    }
}
