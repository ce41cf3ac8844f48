/*
 * Fetches a PID data list for a vehicle given by country, year, make, model and engine, plus a
 * search term, a system, and optional bundle and build numbers, through ContentReceived.
 */
using Prism.Events;
using DortaTro.Interfaces.WebServices.Common;
using System;

namespace DortaTro.Interfaces.WebServices.PidDataList
{
    public interface IPidDataListLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<PidDataListResponse>> ContentReceived;
        void GetPidDataList(string country, string year, string make, string model, string engine, string searchTerm, string vcsSystem, string bundleNumber = "", string buildNumber = "");
    }
}
