/*
 * One strategy for handling an available PID list, identified by a
 * CustomizePidListAvailableStrategies value.
 */
using DortaTro.Interfaces.ScannerBridge.DataDisplay;
using System.Collections.Generic;

namespace DortaTro.Interfaces.PidDataDisplayBridge
{
    public interface ICustomizePidListAvailableStrategy
    {
        CustomizePidListAvailableStrategies StrategyId { get; }

        void HandleCustomizeListAvailable(IList<SelectablePid> pidList);
    }
}
