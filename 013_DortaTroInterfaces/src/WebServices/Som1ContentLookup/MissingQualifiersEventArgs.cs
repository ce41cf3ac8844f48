using System;

namespace DortaTro.Interfaces.WebServices.Som1ContentLookup
{
    /// <summary>
    /// Raised when a lookup needs vehicle qualifiers that are missing.
    /// </summary>
    public class MissingQualifiersEventArgs : EventArgs
    {
    }
}
