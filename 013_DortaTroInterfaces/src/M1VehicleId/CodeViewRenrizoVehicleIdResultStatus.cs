/*
 * Status values for a vehicle ID request, with Working as the zero default.
 */
namespace DortaTro.Interfaces.M1VehicleId
{
	public enum CodeViewRenrizoVehicleIdResultStatus
	{
		Working,

		Success,

		InvalidVehicleAttributes,

		RequestFailed,

		GenericError,

		OAuthOtherIssue,

		NetworkUnavailable,

		DeviceNotFound,

		ApplicationIdExpired,

		BundleVersionMismatch,

        DiscoveryFailed,
	}
}
