/*
 * Builds the fixed list of ampere scales for the PROBE_HIGH_AMPS_200 probe type, from 10 A to 200
 * A, with every scale sharing the probe's gain and offset and 20 A selected.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class HighAmps200TraceScaleList : TraceScaleList
    {
        #region Constructors
        public HighAmps200TraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_HIGH_AMPS_200, true)
        {
            // These are ten times smaller than the 2000 A list's values, with the same gain and
            // offset applied to each scale.
            this.Add(new TraceScale(10f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(20f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(50f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(100f, TraceScale.Units.A, probeGain, probeOffset));
            this.Add(new TraceScale(200f, TraceScale.Units.A, probeGain, probeOffset));
            // This default comes after the adds, so the indexer can reach the 20 A entry already
            // in the list.
            this.SelectedScale = this[20f];
        }
        #endregion
    }
}
