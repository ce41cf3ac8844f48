/*
 * Fetches functional test smart data for a vehicle given by country, year, make, model and engine,
 * plus a search term, a system, and optional bundle and build numbers; results arrive through
 * ContentReceived.
 */
using Prism.Events;
using DortaTro.Interfaces.WebServices.Common;
using System;

namespace DortaTro.Interfaces.WebServices.FunctionalTestSmartData
{
    public interface IFunctionalTestSmartDataLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<FunctionalTestSmartDataResponse>> ContentReceived;

        void GetFunctionalTestSmartData(string country, string year, string make, string model, string engine, string searchTerm, string vcsSystem, string bundleNumber = "", string buildNumber = "");
    }
}
