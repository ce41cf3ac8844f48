/*
 * Fetches one related tip article by ID, raising SendRequest and delivering the response through
 * ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.RelatedTipArticle
{
    public interface IRelatedTipArticleLookupService : ILookupService
    {

        event EventHandler<DataEventArgs<RelatedTipArticleResponse>> ContentReceived;
        event EventHandler<SendRequestEventArgs> SendRequest;
        void GetRelatedTipArticle(string articleID);
    }
}
