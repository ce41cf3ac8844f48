/*
 * Error categories with implicit values, so NetworkUnavailable is zero, the default.
 */
namespace DortaTro.Interfaces.Utilities
{
	public enum StandardizedErrorMessageType
	{
		NetworkUnavailable,
		DeviceNotFound,
		UnauthorizedDevice,
		VehicleSpecificDataUnavailable,
		Expired
	}
}
