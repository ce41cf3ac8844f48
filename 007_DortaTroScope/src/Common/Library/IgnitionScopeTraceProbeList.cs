/*
 * Builds the ignition scope's probe list from nine probe types, passing unit choices to the vacuum
 * and pressure probes, then turns automatic scaling off for every probe's scales.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class IgnitionScopeTraceProbeList : TraceProbeList
    {
        public IgnitionScopeTraceProbeList(PressureUnits pressureUnits, VacuumUnits vacuumUnits)
        {
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, vacuumUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, pressureUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, pressureUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, pressureUnits));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60));
            // The ignition probe is added last; the loop below still reaches it and turns off its
            // auto scale too.
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_IGNITION));

            // Don't auto any trace scale on any trace probe
            foreach (TraceProbe traceProbe in this)
            {
                // Runs after all the Adds so that no probe is missed.
                traceProbe.Scales.HasAutoScale = false;
            }
        }
    }
}
