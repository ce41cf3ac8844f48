using System;

namespace Dortatro.Scope.Common.Library
{
    [Serializable]
    public class VerdictGraphingMeterSweepList : SweepList
    {
        public VerdictGraphingMeterSweepList()
            : base()
        {
            // The names follow CreateSweepName, so 60 s and above show in minutes and 3600 s shows
            // in hours.
            Add(new Sweep(1));
            Add(new Sweep(2));
            Add(new Sweep(5));
			Add(new Sweep(10));           
            Add(new Sweep(20));           
            Add(new Sweep(30));            
            Add(new Sweep(60));           
            Add(new Sweep(120));        
            Add(new Sweep(180));     
            Add(new Sweep(240));     
            Add(new Sweep(300));     

			// This device will never support switching to any ignition sweep type, so they are not added

            // Hour time
            Add(new Sweep(3600));

            DefaultSweep = this[20d];
            // If the 20 s lookup gives null, the last sweep added, the one-hour entry, becomes the
            // default.
            if (DefaultSweep == null)
            {
                DefaultSweep = this[Count - 1];
            }
        }
    }
}
