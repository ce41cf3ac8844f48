/*
 * Enumerates vehicle conversion outcomes: no error, or expiry, registration, network, connection,
 * service or bad-request errors.
 */
namespace DortaTro.Interfaces.WebServices.Common
{
    public enum VehicleConverterStatus
    {
        NoError,
        Expired,
        DeviceNotRegistered,
        NoNetwork,
        NoConnection,
        ServiceConnectionError,
        BadRequest
    }
}
