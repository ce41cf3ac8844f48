/*
 * Builds the digital meter's sweep list with a single 1 s sweep, which is also the default; the
 * last-entry fallback would pick that same sweep.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class DigitalMeterSweepList : SweepList
    {
        public DigitalMeterSweepList()
        {
            this.Add(new Sweep(1.0)); // 1s                                                        

            DefaultSweep = this[1.0]; // Set the default sweep for Digital Meter
            if (DefaultSweep == null)
            {
                DefaultSweep = this[this.Count - 1];
            }
        }
    }
}
