/*
 * Fills the digital meter's probe list with nine probe types; none take unit settings, so each
 * TraceProbe uses the single-argument constructor.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class DigitalMeterTraceProbeList : TraceProbeList
    {
        public DigitalMeterTraceProbeList()
        {
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_OHMS));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_DIODE));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_CAPACITANCE));
            // The three low-amps variants, 20, 40 and 60, are separate probe types, each added as
            // its own entry.
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40));
            Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60));
        }
    }
}
