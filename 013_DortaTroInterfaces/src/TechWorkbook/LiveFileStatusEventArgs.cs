using System;

namespace DortaTro.Interfaces.TechWorkbook
{
    /// <summary>
    /// Raised when the status of the live file changes.
    /// </summary>
    public class LiveFileStatusEventArgs : EventArgs
    {
    }
}
