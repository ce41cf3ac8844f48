/*
 * Fetches one RealFixes article by ID, raising SendRequest and delivering the response through
 * ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.RealFixesArticle
{
    public interface IRealFixesArticleLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<RealFixesArticleResponse>> ContentReceived;
        event EventHandler<SendRequestEventArgs> SendRequest;
        void GetRealFixesArticle(string articleID);
    }
}
