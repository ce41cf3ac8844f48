using System;

namespace DortaTro.Interfaces.WebServices.RelatedTipGraphic
{
    /// <summary>
    /// Raised when a related tip graphic has been received.
    /// </summary>
    public class RelatedTipGraphicContentEventArgs : EventArgs
    {
    }
}
