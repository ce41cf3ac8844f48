/*
 * Device link data: link, OEM and secure gateway identifiers, with equality support.
 */
using System;

namespace DortaTro.Interfaces.WebServices.SecureGateway.DeviceLink
{
    public interface IDeviceLinkData : IEquatable<IDeviceLinkData>
    {
        string LinkId { get; }
        string OemId { get; }
        string SecureGatewayId { get; }
    }
}
