/*
 * Looks up one bulletin's detail by source and ID, raising SendRequest and ContentReceived on top
 * of the common lookup events and cancel.
 */
using System;
using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.BulletinDetail
{
    public interface IBulletinDetailLookupService : ILookupService
    {
        event EventHandler<BulletinDetailContentEventArgs> ContentReceived;
        event EventHandler<SendRequestEventArgs> SendRequest;

        void GetBulletinDetail(string source, string bulletinID);
    }
}
