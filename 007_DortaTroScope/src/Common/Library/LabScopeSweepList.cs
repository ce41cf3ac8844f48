/*
 * Builds the lab scope's sweep list of eighteen sweeps, from 50 µs to 20 s in ascending 1-2-5
 * steps, with 10 ms as the default. ScopeSettingsVerus keeps one instance of it in a static field
 * and marks the same eighteen values as supported.
 */
using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class LabScopeSweepList : SweepList
    {
        public LabScopeSweepList()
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


            // If the 10 ms lookup yields null, the default falls back to the last entry, the 20 s
            // sweep.
            DefaultSweep = this[0.01]; // 10 ms
            if (DefaultSweep == null)
            {
                DefaultSweep = this[this.Count - 1];
            }

        }
    }
}
