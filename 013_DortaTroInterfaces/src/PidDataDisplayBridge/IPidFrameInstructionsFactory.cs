/*
 * Builds frame instructions from the full update data of one PID frame.
 */
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface IPidFrameInstructionsFactory
    {
        IPidFrameInstructions CreatePidFrameInstructions(PidUpdateAllDataStruct pidsUpdateData);
    }
}
