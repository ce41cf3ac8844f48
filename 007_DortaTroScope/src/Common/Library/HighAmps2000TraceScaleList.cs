/*
 * Builds the fixed list of ampere scales for the PROBE_HIGH_AMPS_2000 probe type, from 100 A to
 * 2000 A, with every scale sharing the probe's gain and offset and 200 A selected.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class HighAmps2000TraceScaleList : TraceScaleList
    {
        #region Constructors
        public HighAmps2000TraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_HIGH_AMPS_2000, true)
        {
            // Scales are added in ascending order, and each gets the same probeGain and
            // probeOffset passed to the constructor.
            this.Add(new TraceScale(100f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(200f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(500f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(1000f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(2000f, TraceScale.Units.A, probeGain, probeOffset));
            // Selection runs after all adds, so the list already holds the 200 A entry that the
            // indexer is given.
            this.SelectedScale = this[200f];
        }
        #endregion
    }
}
