using System.Text; //StringBuilder
using System.Runtime.InteropServices; //DllImport

using Dortatro;
using Dortatro.Scope.Hardware.Dortatro;


namespace Dortatro.Scope.Hardware.Dortatro
{
    public partial class LabScopeApi
    {
        /// <summary>
        /// Zero and negative values are failures or undefined, so callers compare with
        /// DriverCalibrationSuccessful to tell success from failure.
        /// </summary>
        public enum DriverCalibrationStatus : int
        {
            DriverCalibrationNotAvailable = 4,
            DriverCalibrationNotNeeded = 3,
            DriverCalibrationSkipped = 2,
            DriverCalibrationSuccessful = 1,
            DriverCalibrationUndefined = 0,
            DriverCalibrationOutOfRange = -1,
            DriverCalibrationHardwareFailure = -2,

        }

        /// <summary>
        /// These are the channel types. Needed to support the special channels used by the PCScope driver and application.
        /// Only the PCSCOPE should use this
        /// </summary>
        public enum DriverChannelProbeType : int
        {
            DriverChannelProbeTypeUudefined = -1,
            DriverChannelProbeTypeLowAmps20A = 0,
            DriverChannelProbeTypeLowAmps40A = 1,
            DriverChannelProbeType100PsiVacuum = 2,
            DriverChannelProbeType100Psi = 3,
            DriverChannelProbeType500Psi = 4,
            DriverChannelProbeType5000Psi = 5,
            DriverChannelProbeTypeIgnition = 6,
            DriverChannelProbeTypeTestLead = 7,
            DriverChannelProbeTypeTestLeadFrequency = 8,
            DriverChannelProbeTypeTestLeadPulseWidth = 9,
            DriverChannelProbeTypeTestLeadDutyCycle = 10,
            DriverChannelProbeTypeTestLeadInjPulseWidth = 11,
            DriverChannelProbeTypeTestLeadDwell60 = 12,
            DriverChannelProbeTypeTestLeadDwell90 = 13,
            // Driver only DMM support
            DriverMultimeterProbeTypeVolts = 14,
            DriverMultimeterProbeTypeOhms = 15,
            DriverMultimeterProbeTypeDiodeContinuity = 16,

            // These are added to switch the errant driver state for Scope mode - but are simply routed to the _type command
            DriverChannelProbeTypeDspOhms = 17,
            DriverChannelProbeTypeDspDiode = 18,
            DriverChannelProbeTypeDspShuntAmps = 19,
            DriverChannelProbeTypeTestLeadDcAve = 20,
            DriverChannelProbeTypeTestLeadRms = 21,
        }
    }

}
