/*
 * Read-only description of a message callout. It holds the title and body, the mode and type, and
 * supplemental information with its type. It also holds confirm and reject choices with their
 * custom texts, and flags for screen clearing, beeping, scrolling and up/down selections.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.Messages
{
    /// <summary>
    /// An interface that represents how to display a Message Callout to the user.
    /// </summary>
    public interface IMessageData
    {
        string Title { get; }
        string Message { get; }
        MessageMode MessageMode { get; }
        MessageType MessageType { get; }
        SupplementalInformationType SupplementalInformationType { get; }
        string SupplementalInformation { get; }
        ConfirmOptions ConfirmOption { get; }
        RejectOptions RejectOption { get; }
        string ConfirmCustomText { get; }
        string RejectCustomText { get; }
        bool DontClearScreen { get; }
        bool BeepOnDisplay { get; }
        bool EnableScreenScroll { get; }
        bool UpDownSelections { get; }
    }
}
