/*
 * Hands out a device expiration result whose status and ResultReady event report completion.
 */
namespace DortaTro.Interfaces.WebServices.DeviceExpiration
{
    public interface IDeviceExpirationDataCache
    {
        IDeviceExpirationDataResult GetDeviceExpiration();
    }
}
