/*
 * Sets up the ranges for the ignition probe, each a TraceScale using the caller's gain and offset,
 * and preselects the 20000 entry.
 */
using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Ignition trace scale list. Holds allowable ignition scale values
    /// </summary>
    [Serializable]
    public class IgnitionTraceScaleList : TraceScaleList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="probeGain">Probe gain</param>
        /// <param name="probeOffset">Probe offset</param>
        public IgnitionTraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_IGNITION, false)
        {
            // Eight ascending entries, each tagged kV, running from 2000 up to 50000.
            Add(new TraceScale(2000, TraceScale.Units.kV, probeGain, probeOffset));
            Add(new TraceScale(3000, TraceScale.Units.kV, probeGain, probeOffset));
            Add(new TraceScale(5000, TraceScale.Units.kV, probeGain, probeOffset));
            Add(new TraceScale(10000, TraceScale.Units.kV, probeGain, probeOffset));
            Add(new TraceScale(15000, TraceScale.Units.kV, probeGain, probeOffset));
            Add(new TraceScale(20000, TraceScale.Units.kV, probeGain, probeOffset));
            Add(new TraceScale(30000, TraceScale.Units.kV, probeGain, probeOffset));
            Add(new TraceScale(50000, TraceScale.Units.kV, probeGain, probeOffset));

            // Passes 20000d to the indexer overload taking a double; the list holds a 20000 entry,
            // the sixth one added.
            SelectedScale = this[20000d];
        }
    }
}
