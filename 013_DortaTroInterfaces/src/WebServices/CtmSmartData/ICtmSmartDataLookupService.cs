/*
 * Fetches CTM smart data for a vehicle given by country, year, make, model and engine, plus a
 * search term, a system, and optional bundle and build numbers.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.CtmSmartData
{
    public interface ICtmSmartDataLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<CtmSmartDataResponse>> ContentReceived;

        void GetCtmSmartData(string country, string year, string make, string model, string engine, string searchTerm, string vcsSystem, string bundleNumber = "", string buildNumber = "");
    }
}
