using System;

namespace DortaTro.Interfaces.WebServices.VcsLookup
{
    /// <summary>
    /// Raised when a VCS lookup has finished.
    /// </summary>
    public class VcsLookupDoneEventArgs : EventArgs
    {
    }
}
