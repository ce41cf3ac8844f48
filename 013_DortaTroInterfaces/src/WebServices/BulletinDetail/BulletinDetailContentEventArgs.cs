/*
 * Event arguments that hand a BulletinDetailResponse to handlers; only the constructor sets the
 * property.
 */
using System;

namespace DortaTro.Interfaces.WebServices.BulletinDetail
{
    public class BulletinDetailContentEventArgs : EventArgs
    {
        public BulletinDetailContentEventArgs(BulletinDetailResponse response)
        {
            Response = response;
        }

        public BulletinDetailResponse Response { get; private set; }
    }
}
