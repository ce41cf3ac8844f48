/*
 * Builds the fixed set of capacitance ranges for the capacitance probe, each a TraceScale carrying
 * the caller's probe gain and offset, then preselects one as the starting scale.
 */
using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Capacitance trace scale list. Holds allowable capacitance scale values
    /// </summary>
    [Serializable]
    public class CapacitanceTraceScaleList : TraceScaleList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="probeGain">Probe gain</param>
        /// <param name="probeOffset">Probe offset</param>
        public CapacitanceTraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_CAPACITANCE, true)
        {
            // Magnitudes are written in farads with a display unit beside them, so 40e-9 with nF
            // reads as 40 nF; entries go in ascending order.
            Add(new TraceScale(40e-9, TraceScale.Units.nF, probeGain, probeOffset));
            Add(new TraceScale(0.4e-6, TraceScale.Units.nF, probeGain, probeOffset));
            Add(new TraceScale(4e-6, TraceScale.Units.uF, probeGain, probeOffset));
            Add(new TraceScale(40e-6, TraceScale.Units.uF, probeGain, probeOffset));
            Add(new TraceScale(400e-6, TraceScale.Units.uF, probeGain, probeOffset));
            Add(new TraceScale(4e-3, TraceScale.Units.mF, probeGain, probeOffset));
            Add(new TraceScale(10e-3, TraceScale.Units.mF, probeGain, probeOffset));

            // The int literal 4 goes to the indexer overload taking an int, not the double-keyed
            // one that sibling lists call with values such as 10d.
            SelectedScale = this[4];
        }
    }
}
