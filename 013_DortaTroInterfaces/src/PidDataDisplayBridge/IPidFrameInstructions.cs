/*
 * Instructions shown with a PID frame: optional confirm and reject options with their text and
 * icon key, optional instruction text, and a changed flag.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface IPidFrameInstructions
    {
        bool InstructionsChanged { get; }

        bool HasConfirmOption { get; }
        string ConfirmOptionText { get; }

        bool HasRejectionOption { get; }
        string RejectOptionText { get; }
        string RejectOptionIconKey { get; }

        bool HasInstructionText { get; }
        string InstructionText { get; }
    }
}
