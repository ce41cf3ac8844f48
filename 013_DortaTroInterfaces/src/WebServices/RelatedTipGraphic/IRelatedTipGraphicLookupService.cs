/*
 * Fetches one related tip graphic by ID, raising SendRequest and delivering the content through
 * ContentReceived.
 */
using System;
using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.RelatedTipGraphic
{
    public interface IRelatedTipGraphicLookupService : ILookupService
    {
        event EventHandler<RelatedTipGraphicContentEventArgs> ContentReceived;

        event EventHandler<SendRequestEventArgs> SendRequest;

        void GetRelatedTipGraphic(string graphicID);        
    }
}
