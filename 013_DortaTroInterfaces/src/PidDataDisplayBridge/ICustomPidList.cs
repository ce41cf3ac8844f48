/*
 * A custom PID list given as an array of selection flags plus a full-list flag.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomPidList
    {
        bool[] SelectedValues { get; }

        bool IsFullList { get; }
    }
}
