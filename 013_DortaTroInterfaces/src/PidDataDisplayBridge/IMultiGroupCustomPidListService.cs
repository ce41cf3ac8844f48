/*
 * Reports whether multi-group custom PID lists are available and requests one, returning a bool.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface IMultiGroupCustomPidListService
    {
        bool IsMultiGroupCustomPidListAvailable { get; }

        bool RequestCustomPidList();
    }
}
