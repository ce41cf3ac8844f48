/*
 * Outcome of a smart jobs data request; DataError is zero, so an unset value reads as an error
 * rather than NoError.
 */
namespace DortaTro.Interfaces.SmartJobs
{
	public enum SmartJobsDataError
	{
        DataError = 0,
        Working = 1,
        NoError = 2,
        NoSmartDataAvailable = 3,
        NetworkUnavailable = 4,
        BundleVersionMismatch = 5,
        OAuthIssue = 6,
        OAuthOtherIssue = 7,
        Timeout = 8,
        CancelledBySubsequentCall = 9,
        Expired=10,
        DeviceNotFound=11
	}
}
