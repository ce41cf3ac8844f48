using System;

namespace Dortatro.Interfaces.Persistence
{
    /// <summary>
    /// Raised before the current repair order changes.
    /// </summary>
    public class CancelRepairOrderChangingEventArgs : EventArgs
    {
    }
}
