/*
 * One readiness monitor: its description and whether it is complete.
 */
namespace DortaTro.Interfaces.ScannerBridge.ReadinessMonitors
{
    public interface IReadinessMonitor
    {
        string Description { get; }

        bool IsComplete { get; }
    }
}
