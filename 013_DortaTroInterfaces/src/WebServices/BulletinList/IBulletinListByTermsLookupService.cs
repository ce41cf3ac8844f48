/*
 * Fetches bulletin lists by search terms, either for a smart job name or, in full, for a trouble
 * code, and delivers a BulletinListResponse through ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using DortaTro.Interfaces.WebServices.SmartJobsDetail;
using System;
using System.Collections.Generic;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.BulletinList
{
    public interface IBulletinListByTermsLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<BulletinListResponse>> ContentReceived;

        void GetBulletinList(string smartJobName, IEnumerable<Term> searchTerms);

        void GetFullBulletinList(string troubleCode, IEnumerable<Term> searchTerms);

        /// <summary>
        /// This request returns a boolean directly, while the other two return nothing.
        /// </summary>
        bool GetPartialBulletinList();
    }
}
