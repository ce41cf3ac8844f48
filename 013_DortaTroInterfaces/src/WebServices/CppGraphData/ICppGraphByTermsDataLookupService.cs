/*
 * Fetches Cpp graph data for a smart job name and its search terms and delivers the response
 * through ContentReceived; the other events come from ILookupService.
 */
using System;
using System.Collections.Generic;
using Prism.Events;
using DortaTro.Interfaces.WebServices.Common;
using DortaTro.Interfaces.WebServices.SmartJobsDetail;

namespace DortaTro.Interfaces.WebServices.CppGraphData
{
    public interface ICppGraphByTermsDataLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<CppGraphDataResponse>> ContentReceived;

        void GetCppGraphByTerms(string smartJobName, IEnumerable<Term> searchTerms);
    }
}
