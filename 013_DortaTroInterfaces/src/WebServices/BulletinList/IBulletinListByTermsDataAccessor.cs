using System;
using System.Collections.Generic;
using Prism.Events;
using Dortatro.WebServices.Data;
using DortaTro.Interfaces.WebServices.SmartJobsDetail;

namespace DortaTro.Interfaces.WebServices.BulletinList
{
    /// <summary>
    /// Bulletin lookup for a smart job or trouble code; results come back through events rather
    /// than return values.
    /// </summary>
    public interface IBulletinListByTermsDataAccessor
    {
        #region Events

        event EventHandler<DataEventArgs<IEnumerable<Bulletin>>> ActionReceived;
        event EventHandler<DataEventArgs<WebServicesErrorStatus>> ActionFailed;

        #endregion

        /// <summary>
        /// Gets a list of bulletins by search term.
        /// </summary>
        void GetBulletinListByTerm(string smartJobName, IEnumerable<Term> searchTerms);

        /// <summary>
        /// Gets a list of bulletins by DTC.
        /// </summary>
        void GetFullBulletinListByTerm(string troubleCode, IEnumerable<Term> searchTerms);

        /// <summary>
        /// Returns whether a partial list request was started; callers use it to page through a
        /// longer result.
        /// </summary>
        bool GetPartialBulletinList();

        // Cancels the http request for data
        void CancelRequest();
    }
}
