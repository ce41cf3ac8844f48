/*
 * Saves PID data, either directly or with a prompt.
 */
namespace DortaTro.Interfaces.PidDataDisplay
{
    public interface ISavePidDataUiController
    {
        void SavePidData();

        void SavePidDataWithPrompt();
    }
}
