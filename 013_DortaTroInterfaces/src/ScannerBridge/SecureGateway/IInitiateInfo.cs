/*
 * Settable secure gateway initiation data: ECU serial number, ECU UUID, policy type, VIN and OEM
 * id, comparable through IEquatable.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.SecureGateway
{
    public interface IInitiateInfo : IEquatable<IInitiateInfo>
    {
        string EcuSerialNumber { get; set; }
        string EcuUuid { get; set; }
        string PolicyType { get; set; }
        string Vin { get; set; }
        string OemId { get; set; }
    }
}
