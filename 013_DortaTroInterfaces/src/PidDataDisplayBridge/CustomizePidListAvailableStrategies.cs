/*
 * Identifies the strategies available for handling a customizable PID list.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public enum CustomizePidListAvailableStrategies
    {
        CodeViewVcsCustomPidListEngineStrategy,
        RememberedCustomPidListStrategy,
        DefaultStrategy
    }
}
