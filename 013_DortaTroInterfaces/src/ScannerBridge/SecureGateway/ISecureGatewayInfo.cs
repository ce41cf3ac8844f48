/*
 * Secure gateway request data: target name, OEM id, VIN, and link data as string key-value pairs.
 */
using System.Collections.Generic;

namespace DortaTro.Interfaces.ScannerBridge.SecureGateway
{
    public interface ISecureGatewayInfo
    {
        string TargetName { get; }

        string OemId { get; }

        string Vin { get; }

        IEnumerable<KeyValuePair<string,string>> LinkData { get; } 
    }
}
