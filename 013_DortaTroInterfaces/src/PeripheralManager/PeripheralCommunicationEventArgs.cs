/*
 * Carries a peripheral's name, device type, communication state and connection type to handlers of
 * a communication-state change. The constructor sets all four once, and the private setters keep
 * them fixed for every handler.
 */
using System;

namespace DortaTro.Interfaces.PeripheralManager
{
    /// <summary>
    /// Raised when the communication state of a peripheral changes.
    /// </summary>
    public class PeripheralCommunicationEventArgs : EventArgs
    {
        /// <summary>
        /// Arguments are stored as given, with no null or range check.
        /// </summary>
        public PeripheralCommunicationEventArgs(string peripheralName, PeripheralDeviceType deviceType, PeripheralCommunicationState peripheralCommState, PeripheralConnectionType connectionType)
        {
            this.PeripheralName = peripheralName;
            this.DeviceType = deviceType;
            this.PeripheralCommState = peripheralCommState;
            this.ConnectionType = connectionType;
        }

        public string PeripheralName { get; private set; }

        public PeripheralDeviceType DeviceType { get; private set; }

        public PeripheralCommunicationState PeripheralCommState { get; private set; }

        public PeripheralConnectionType ConnectionType { get; private set; }
    }
}
