using System;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// Diode trace scale list. Holds allowable diode scale values
    /// </summary>
    [Serializable]
    public class DiodeTraceScaleList : TraceScaleList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="probeGain">Probe gain</param>
        /// <param name="probeOffset">Probe offset</param>
        public DiodeTraceScaleList(float probeGain, float probeOffset)
            : base(TraceProbe.TraceProbeType.PROBE_DIODE, false)
        {
            // This is the only diode scale. The lookup on the next line must use the same value,
            // or it will not find it.
            Add(new TraceScale(2, TraceScale.Units.V, probeGain, probeOffset));
            SelectedScale = this[2d];
        }
    }
}
