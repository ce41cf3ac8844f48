/*
 * Defines the ranges for the DSP shunt amps probe, built from the caller's gain and offset, and
 * starts on the largest one.
 */
using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// DSP ShuntAmps trace scale list. Holds allowable DSP ShuntAmps scale values
    /// </summary>
    [Serializable]
    public class DspShuntAmpsTraceScaleList : TraceScaleList
    {
        public DspShuntAmpsTraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_DSP_SHUNT_AMPS, true)
        {
            // Ranges step 1-2-5: 0.1, 0.2 and 0.5 tagged mA, then 1, 2, 5 and 10 tagged A.
            Add(new TraceScale(0.1, TraceScale.Units.mA, probeGain, probeOffset));
            Add(new TraceScale(0.2, TraceScale.Units.mA, probeGain, probeOffset));
            Add(new TraceScale(0.5, TraceScale.Units.mA, probeGain, probeOffset));
            Add(new TraceScale(1, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(2, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(5, TraceScale.Units.A, probeGain, probeOffset));
            Add(new TraceScale(10, TraceScale.Units.A, probeGain, probeOffset));

            // The double literal 10d selects the indexer overload taking a double rather than an
            // int position; a 10 entry is the last one added.
            SelectedScale = this[10d];
        }
    }
}
