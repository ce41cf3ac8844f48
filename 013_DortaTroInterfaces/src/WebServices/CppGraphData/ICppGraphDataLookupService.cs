/*
 * Fetches Cpp graph data for one search string and delivers the response through ContentReceived.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.WebServices.Common;

namespace DortaTro.Interfaces.WebServices.CppGraphData
{
    public interface ICppGraphDataLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<CppGraphDataResponse>> ContentReceived;

        void GetCppGraphData(string searchString);
    }
}
