/*
 * Defines the status values of a device expiration lookup and its data: the grace period, the
 * expected and original expiration dates, the query date, and minutes until each expiration.
 */
using System;

namespace DortaTro.Interfaces.WebServices.DeviceExpiration
{
    public enum DeviceExpirationDataStatus
    {
        Success,
        InProgress,
        Failure
    }

    public interface IDeviceExpirationData
    {
        int GracePeriodInDays { get; set; }
        DateTime ExpectedExpirationDate { get; set; }
        DateTime OriginalExpirationDate { get; set; }
        DateTime QueryDate { get; set; }
        int TimeToExpectedExpirationInMinutes { get; set; }
        int TimeToOriginalExpirationInMinutes { get; set; }
    }
}
