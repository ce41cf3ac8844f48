/*
 * Cancels a multi-group custom PID list, given a PID count.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface IMultiGroupCustomPidListController
    {
        void CancelCustomPidList(int pidCount);
    }
}
