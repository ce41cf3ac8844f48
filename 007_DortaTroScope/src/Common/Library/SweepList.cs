using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Dortatro.Scope.Common.Library
{
    /// <summary>
    /// The sweeps a scope mode offers. Subclasses fill the list and choose DefaultSweep. Only the
    /// sweeps are saved; the limits below are set again after a file is read.
    /// </summary>
    [Serializable]
    public class SweepList : List<Sweep>
    {
        private Sweep m_defaultSweep;
        private int m_maxNumberOfPeakDetects = 4;
        private int m_maxNumberOfFilters = 4;

        public SweepList()
        {
        }

        public Sweep DefaultSweep
        {
            get { return m_defaultSweep; }
            set { m_defaultSweep = value; }
        }

        /// <summary>
        /// Most traces that may have peak detect on at once, over all sweeps.
        /// </summary>
        public int MaxNumberOfPeakDetects
        {
            get { return m_maxNumberOfPeakDetects; }
            set { m_maxNumberOfPeakDetects = value; }
        }

        /// <summary>
        /// Most traces that may have the filter on at once, over all sweeps.
        /// </summary>
        public int MaxNumberOfFilters
        {
            get { return m_maxNumberOfFilters; }
            set { m_maxNumberOfFilters = value; }
        }

        /// <summary>
        /// Passes the engine's cylinder count to every sweep (parade sweeps span all cylinders).
        /// </summary>
        public uint NumberOfCylinders
        {
            set
            {
                foreach (Sweep sweep in this)
                {
                    sweep.NumberOfCylinders = value;
                }
            }
        }

        /// <summary>
        /// The first sweep of the given length, or null.
        /// </summary>
        public Sweep this[double seconds]
        {
            get { return Find(s => s.Seconds == seconds); }
        }

        /// <summary>
        /// The sweep with the given name, or null.
        /// </summary>
        public Sweep this[string name]
        {
            get { return Find(s => s.Name == name); }
        }

        public new Sweep this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// Marks the time sweep of the given length as supported or not; unknown lengths are
        /// ignored.
        /// </summary>
        public void SupportSweep(double seconds, bool isSupported)
        {
            Sweep sweep = Find(s => s.Type == Sweep.SweepType.Time && s.Seconds == seconds);
            if (sweep != null)
            {
                sweep.IsSupportedSweep = isSupported;
            }
        }

        /// <summary>
        /// Marks the ignition sweep of the given type as supported or not.
        /// </summary>
        public void SupportSweep(Sweep.SweepType sweepType, bool isSupported)
        {
            foreach (Sweep sweep in this)
            {
                if (sweep.Type == sweepType)
                {
                    sweep.IsSupportedSweep = isSupported;
                }
            }
        }
    }
}
