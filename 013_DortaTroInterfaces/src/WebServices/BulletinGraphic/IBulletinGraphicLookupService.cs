/*
 * Looks up one bulletin graphic by source and graphic ID, raising SendRequest and ContentReceived
 * on top of the common lookup events.
 */
using System;
using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.BulletinGraphic
{
    public interface IBulletinGraphicLookupService : ILookupService
    {
        event EventHandler<BulletinGraphicContentEventArgs> ContentReceived;

        event EventHandler<SendRequestEventArgs> SendRequest;

        void GetBulletinGraphic(string source, string graphicID);
    }
}
