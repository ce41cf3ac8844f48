using DortaTro.Interfaces.PidDataDisplayBridge;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay
{
    /// <summary>
    /// Services to handle the assessment and execution of the instructions
    /// to process a <see cref="PidUpdateAllDataStruct"/> structure.
    /// </summary>
    public interface IPidFrameInstructionsService
    {
        /// <summary>
        /// The current ruleset for how pid data frames are to be processed.
        /// </summary>
        IPidFrameInstructions CurrentPidFrameInstructions { get; }

        /// <summary>
        /// Force the PidFrameInstructionsService to process a <see cref="PidUpdateAllDataStruct"/> structure.
        /// </summary>
        /// <remarks>This is only intended to be used to force a reset of the instructions.</remarks>
        void ProcessInstructions(PidUpdateAllDataStruct pidUpdateAllData);
    }
}
