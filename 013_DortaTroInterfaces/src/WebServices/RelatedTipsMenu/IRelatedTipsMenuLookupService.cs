/*
 * Fetches a related tips menu either by search alone or by search, system, page size and page
 * number, raising SendRequest and delivering the response through ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using Prism.Events;
using System;

namespace DortaTro.Interfaces.WebServices.RelatedTipsMenu
{
    public interface IRelatedTipsMenuLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<RelatedTipsMenuResponse>> ContentReceived;
        event EventHandler<SendRequestEventArgs> SendRequest;
        void GetRelatedTipsMenu(string search);

        void GetRelatedTipsMenu(string search, string system, int pageSize, int pageNumber);
    }
}
