/*
 * Builds the graphing meter's sweep list of twelve sweeps, from 1 s to 3600 s in ascending order,
 * and makes the 60 s entry the default.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class GraphingMeterSweepList : SweepList
    {
        public GraphingMeterSweepList()
        {
            this.Add(new Sweep(1.0));
            this.Add(new Sweep(2.0));
            this.Add(new Sweep(5.0));
            this.Add(new Sweep(10.0));
            this.Add(new Sweep(20.0));
            this.Add(new Sweep(30.0));
            this.Add(new Sweep(60.0));
            this.Add(new Sweep(120.0));
            this.Add(new Sweep(180.0));
            this.Add(new Sweep(240.0));
            this.Add(new Sweep(300.0));
            this.Add(new Sweep(3600.0));

            // The lookup by value is checked for null; if it finds no 60 s entry, the last entry
            // added, the 3600 s sweep, becomes the default.
            DefaultSweep = this[60.0]; // Set the default sweep for Vacuum Pressure and Voltage and IAC Current Probes
            if (DefaultSweep == null)
            {
                DefaultSweep = this[this.Count - 1];
            }
        }
    }
}
