using System;
using System.Linq;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class IgnitionScopeSweepList : SweepList
    {
        /// <summary>
        /// Timed sweeps run from 50 us to 20 s, followed by eight ignition pattern sweeps, each in
        /// 5 ms and 10 ms forms.
        /// </summary>
        public IgnitionScopeSweepList()
        {
            this.Add(new Sweep(0.00005)); // 50 us
            this.Add(new Sweep(0.0001)); // 100 us
            this.Add(new Sweep(0.0002)); // 200 us
            this.Add(new Sweep(0.0005)); // 500 us
            this.Add(new Sweep(0.001)); // 1 ms
            this.Add(new Sweep(0.002)); // 2 ms
            this.Add(new Sweep(0.005)); // 5 ms
            this.Add(new Sweep(0.01)); // 10 ms
            this.Add(new Sweep(0.02)); // 20 ms
            this.Add(new Sweep(0.05)); // 50 ms
            this.Add(new Sweep(0.1)); // 100 ms
            this.Add(new Sweep(0.2)); // 200 ms
            this.Add(new Sweep(0.5)); // 500 ms
            this.Add(new Sweep(1.0)); // 1 s                                                        
            this.Add(new Sweep(2.0)); // 2 s
            this.Add(new Sweep(5.0)); // 5 s
            this.Add(new Sweep(10.0)); // 10 s
            this.Add(new Sweep(20.0)); // 20 s

            // Add from CASE 864515 
            this.Add(new Sweep(Sweep.SweepType.Ignition_Parade_5ms));           // User Sweep
            this.Add(new Sweep(Sweep.SweepType.Ignition_Parade_10ms));          // User Sweep
            this.Add(new Sweep(Sweep.SweepType.Ignition_Cylinder_5ms));         // User Sweep
            this.Add(new Sweep(Sweep.SweepType.Ignition_Cylinder_10ms));        // User Sweep
            this.Add(new Sweep(Sweep.SweepType.Ignition_Raster_5ms));           // User Sweep
            this.Add(new Sweep(Sweep.SweepType.Ignition_Raster_10ms));          // User Sweep
            this.Add(new Sweep(Sweep.SweepType.Ignition_Superimposed_5ms));     // User Sweep
            this.Add(new Sweep(Sweep.SweepType.Ignition_Superimposed_10ms));    // User Sweep


            // The default is 10 ms, looked up by its seconds value.
            DefaultSweep = this[0.01]; // set default to 10ms
            if (DefaultSweep == null)
            {
                DefaultSweep = this[this.Count - 1];
            }
        }
    }
}
