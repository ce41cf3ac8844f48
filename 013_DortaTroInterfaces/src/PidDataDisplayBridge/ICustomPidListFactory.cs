/*
 * Builds a custom PID list from a customized group and a total count.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomPidListFactory
    {
        ICustomPidList CreateCustomPidList(ICustomizedPidGroup customisedPidGroup, int totalCount);
    }
}
