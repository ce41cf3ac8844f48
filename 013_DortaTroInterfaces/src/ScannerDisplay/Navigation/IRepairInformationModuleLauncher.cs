/*
 * Opens the repair information module either for a single code number or for a set of search
 * terms.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.WebServices.SmartJobsDetail;

namespace DortaTro.Interfaces.ScannerDisplay.Navigation
{
	public interface IRepairInformationModuleLauncher
	{
		void LaunchRepairInformationModule(string codeNumber);
		void LaunchRepairInformationModule(IEnumerable<Term> searchTerms);
	}
}
