/*
 * Read-only view of marshalled summary list contents: system information text, code systems,
 * per-system summary entries and readiness monitors.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.ScannerBridge.ReadinessMonitors;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    public interface ISummaryListItemMarshaller
    {
        string SystemInformation { get; }

        IEnumerable<ICodeSystem> Systems { get; }

        IEnumerable<ISystemSummaryInfo> SystemSummaryInformation { get; }

        IEnumerable<IReadinessMonitor> ReadinessMonitors { get; }
    }
}
