/*
 * Event arguments that pass a BulletinGraphicResponse to handlers; only the constructor sets the
 * Response property.
 */
using System;

namespace DortaTro.Interfaces.WebServices.BulletinGraphic
{
    public class BulletinGraphicContentEventArgs : EventArgs
    {
        public BulletinGraphicContentEventArgs(BulletinGraphicResponse response)
        {
            Response = response;
        }

        public BulletinGraphicResponse Response { get; private set; }
    }
}
