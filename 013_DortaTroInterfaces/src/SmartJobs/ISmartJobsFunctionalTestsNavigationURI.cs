/*
 * Tracks navigation to and back from the smart jobs functional tests as a state published through
 * property change notification; None is zero, the default.
 */
using System.ComponentModel;

namespace DortaTro.Interfaces.SmartJobs
{
	public enum SmartJobsFunctionalTestsNavigationState
	{
		None = 0,
		NavigatingToFunctionalTests = 1,
		NavigatedToFunctionalTests = 2,
		NavigatingBackFromFunctionalTests = 3
	}

	public interface ISmartJobsFunctionalTestsNavigationService : INotifyPropertyChanged
	{
		SmartJobsFunctionalTestsNavigationState NavigationState { get; }
	}
}
