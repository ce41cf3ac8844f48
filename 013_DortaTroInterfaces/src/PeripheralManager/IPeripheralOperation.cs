/*
 * Lists peripheral device types as bit values, each tagged with a Description of Scope, Scanner or
 * Unknown. Also declares the contract that reports a device's type and checks whether an operation
 * is allowed.
 */
using System;
using System.ComponentModel;

namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// From USM (0x4) up to DAQ_M6 (0x800), each member uses its own single bit, so values can be
    /// combined and tested bitwise.
    /// </summary>
    [Flags]
    public enum PeripheralDeviceType
    {
        [Description("Scope")]
        DAQ_M2 = 0x0,
        [Description("Scanner")]
        USM = 0x4,
        [Description("Scope")]
        DAQ_M4 = 0x8,
        [Description("Scanner")]
        USM_S2 = 0x10,
        [Description("Unknown")]
        Unknown = 0x20,
        [Description("Scope")]
        DAQ_M5 = 0x40,
        [Description("Scanner")]
        USM_S4 = 0x80,
        [Description("Scanner")]
        USM_S5 = 0x100,
        [Description("Scanner")]
        USM_S6 = 0x200,
        [Description("Scanner")]
        USM_S7 = 0x400,
        [Description("Scope")]
        DAQ_M6 = 0x800
    }

    public interface IPeripheralOperation
    {
        PeripheralDeviceType DeviceType { get; }

        /// <summary>
        /// Implementations must assign errorMessage on every return, because it is an out
        /// parameter.
        /// </summary>
        bool IsOperationAllowed(PeripheralOperation operation, out string errorMessage);
    }
}
