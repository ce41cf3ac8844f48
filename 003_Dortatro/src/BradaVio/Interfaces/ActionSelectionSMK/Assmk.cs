// Results of the scan engine's (ActionSelectionSMK) calls as the scanner bridge reads them; the
// engine's interface structures are in 013 (IAssmk.cs).
namespace BradaVio.Interfaces.ActionSelectionSMK
{
    /// <summary>
    /// What IAssmk.LoadDatabase returns.
    /// </summary>
    public enum LoadDatabaseResult
    {
        Success = 0,
        FailLoad = 1,
        FailSSMNotConnected = 2,
    }

    /// <summary>
    /// The check key the user pressed while the engine runs a task, as GetGUIResponse returns it.
    /// </summary>
    public enum CheckKeyReturnValues
    {
        NoCheckKeyReturnValue = -1,
        Continue = 0,
        Abort = 1,
    }
}
