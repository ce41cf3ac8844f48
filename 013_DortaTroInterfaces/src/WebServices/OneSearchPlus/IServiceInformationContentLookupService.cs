/*
 * Fetches service information content for a search term and search type and delivers the response
 * through ContentReceived.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.OneSearchPlus
{
    public interface IServiceInformationContentLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<ServiceInformationContentResponse>> ContentReceived;

        void GetServiceInformationContent(string searchTerm, string searchType);
    }
}
