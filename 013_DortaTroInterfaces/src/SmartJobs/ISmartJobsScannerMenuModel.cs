/*
 * Smart jobs menu model: exposes its menu element and job count, retrieves and selects smart jobs,
 * and notifies property changes.
 */
using System.ComponentModel;
using DortaTro.Interfaces.ScannerBridge.Menus;

namespace DortaTro.Interfaces.SmartJobs
{
	public interface ISmartJobsScannerMenuModel : INotifyPropertyChanged
	{
		IMenuElement SmartJobsMenuElement { get; }
		int NumberOfSmartJobs { get; }

		void SelectSmartJobs();
		void RetrieveSmartJobs();
	}
}
