/*
 * Tracks whether a custom list is loaded in the data display, with set and reset calls.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomListLoadedInDataDisplay
    {
        bool IsCustomListLoadedInDataDisplay { get; }

        void ResetCustomListLoadedInDataDisplay();

        void SetCustomListLoadedInDataDisplay();
    }
}
