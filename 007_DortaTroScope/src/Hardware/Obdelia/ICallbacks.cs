/*
 * Internal callback contract, visible only inside this assembly, with one method per hardware
 * notification. The notifications are waveform and digital updates, buffer status, manual
 * threshold start, stop and data, snapshot end or abort, probe calibration, and peripheral
 * reprogramming and communication. Most methods take the same event argument types as the matching
 * IScopeHardware delegates, so an implementation can forward them on.
 */
using System;
using SOEM = Dortatro.Scope.Common.Library;
using DortaTro.Interfaces.PeripheralManager;

namespace Dortatro.Scope.Hardware.Obdelia
{
    interface ICallbacks
    {
        void CallbackUpdateWaveforms(SOEM.WaveformUpdateEventArgs eventArgs);
        void CallbackUpdateDigitalValues(SOEM.DigitalUpdateEventArgs eventArgs);
        /// <summary>
        /// Despite its name, it receives UpdateBufferValuesEventArgs, the argument type of the
        /// UpdateBufferValues delegate.
        /// </summary>
        void CallbackUpdateStatus(SOEM.UpdateBufferValuesEventArgs eventArgs);
        void CallbackStartManualThreshold(System.EventArgs eventArgs);
        void CallbackStopManualThreshold(System.EventArgs eventArgs);
        void CallbackManualThresholdData(SOEM.ManualThresholdEventArgs eventArgs);
        void CallbackEndSnapshot(System.EventArgs eventArgs);
        void CallbackAbortSnapshot(System.EventArgs eventArgs);
        void CallbackReprogramingProgress(PeripheralReprogrammingStatusEventArgs eventArgs);
        void CallbackPeripheralCommunicationStatus(PeripheralCommunicationState peripheralCommunicationState);
        void CallbackPeripheralReprogrammingRequest(System.EventArgs eventArgs);
        void CallbackProbeCalibrationUpdate(SOEM.ProbeCalibrationUpdateEventArgs eventArgs);

    }
}
