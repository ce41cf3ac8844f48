using DortaTro.Interfaces.WebServices.SmartJobsDetail;
using System.Collections.Generic;

namespace DortaTro.Interfaces.RepairInformation
{
    /// <summary>
    /// Starts repair information searches.
    /// </summary>
    public interface IRepairInformationSearch
    {
        /// <summary>
        /// Free-text search.
        /// </summary>
        void LaunchRepairInformationSearch(string query);

        /// <summary>
        /// Searches SmartJobs using a collection of terms. Terms should be less strict than what a user would find in a normal search results list layout.
        /// Only the top search result will be opened. Terms can also be given "tags" so the repair information side of SmartJobs can retrieve them in their original type or form.
        /// If the search fails no report is made
        /// It should be noted that this method changes the state of repair information to open.
        /// </summary>
        void LaunchRepairInformationSearch(IEnumerable<Term> searchTerms);
    }
}
