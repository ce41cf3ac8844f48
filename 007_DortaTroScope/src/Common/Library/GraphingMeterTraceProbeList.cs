/*
 * Builds the graphing meter's probe list, handing the caller's unit choices to the vacuum,
 * pressure and temperature probes that need them, and once every probe is added, turns automatic
 * scaling off on each probe's scale list.
 */
using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class GraphingMeterTraceProbeList : TraceProbeList
    {
        public GraphingMeterTraceProbeList(PressureUnits pressureUnits, VacuumUnits vacuumUnits, TemperatureUnits temperatureUnits)
        {
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_60));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_MCDWELL_90));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_INJECTOR_PULSE_WIDTH));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_PULSE_WIDTH));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_DUTY_CYCLE));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_FREQUENCY));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_AC_RMS));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_TEST_LEAD_VOLTS_DC_AVE));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_VACUUM_100, vacuumUnits));

			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_100, pressureUnits));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_500, pressureUnits));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_PRESSURE_5000, pressureUnits));

			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_20));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_40));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_LOW_AMPS_60));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_OHMS));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_EEDM506D_TEMPERATURE, temperatureUnits));

			// The two MT5030 probes use the same vacuum and pressure unit settings as the generic
			// vacuum and pressure probes above.
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_MT5030_VACUUM, vacuumUnits));
			Add(new TraceProbe(TraceProbe.TraceProbeType.PROBE_MT5030_PRESSURE, pressureUnits));

			// Don't auto any trace scale on any trace probe
			foreach (TraceProbe traceProbe in this)
			{
				// This loop must stay after the last Add, since a probe added later keeps whatever
				// HasAutoScale value its scale list was built with.
				traceProbe.Scales.HasAutoScale = false;
			}
        }
    }
}
