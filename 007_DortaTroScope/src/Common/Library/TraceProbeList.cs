using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// The probes a scope mode offers. Subclasses fill the list per mode.
    /// </summary>
    [Serializable]
    public class TraceProbeList : List<TraceProbe>
    {
        public TraceProbeList()
        {
        }

        /// <summary>
        /// The probe of the given type, or null.
        /// </summary>
        public TraceProbe this[TraceProbe.TraceProbeType type]
        {
            get { return Find(p => p.Type == type); }
        }

        /// <summary>
        /// The probe with the given name, or null.
        /// </summary>
        public TraceProbe this[string name]
        {
            get { return Find(p => p.Name == name); }
        }

        public new TraceProbe this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// Marks the probe of the given type as offered by the hardware or not.
        /// </summary>
        public void SupportProbe(TraceProbe.TraceProbeType type, bool isSupported)
        {
            TraceProbe probe = this[type];
            if (probe != null)
            {
                probe.IsSupported = isSupported;
            }
        }

        /// <summary>
        /// Marks whether the probe of the given type can be calibrated on this hardware.
        /// </summary>
        public void SupportProbeCalibration(TraceProbe.TraceProbeType type, bool isSupported)
        {
            TraceProbe probe = this[type];
            if (probe != null)
            {
                probe.IsCalibrationSupported = isSupported;
            }
        }
    }
}
