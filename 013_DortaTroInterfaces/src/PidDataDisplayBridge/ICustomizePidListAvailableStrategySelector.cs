/*
 * Holds which customize-list strategy is active; it can be set at run time.
 */
namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomizePidListAvailableStrategySelector
    {
        CustomizePidListAvailableStrategies ActiveStrategy { get; set; }
    }
}
