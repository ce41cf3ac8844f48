/*
 * Holds the traces of a scope as a list and answers lookups and tallies over their settings.
 * Traces are either created in bulk from a trace count or rebuilt from another list, and they are
 * found by TraceId through a linear scan. The list also reports which traces are enabled or have
 * filtering or peak detection active. Every query walks the current contents afresh, so results
 * follow later changes to the traces. The returned id lists hold newly created TraceId objects
 * rather than the traces' own.
 */
namespace Dortatro.Scope.Common.Library
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class TraceList : List<Trace>
    {
        /// <summary>
        /// The underlying values are the trace counts themselves, so casting gives the number of
        /// traces to build.
        /// </summary>
        public enum TraceCount
        {
            One = 1,
            Two = 2,
            Four = 4,
        }

        public TraceList()
            : base()
        { }
        /// <summary>
        /// Adds traces in order, passing t + 1, so for Four the Trace constructor receives 1, 2, 3
        /// and 4; the same scopeType and probes go to each one.
        /// </summary>
        public TraceList(ScopeType scopeType, TraceCount traceCount, TraceProbeList probes )
            : base()
        {
            for (int t = 0; t < (int)traceCount; t++)
            {
                Trace trace = new Trace(scopeType, t + 1, probes);
                Add(trace);
            }
        }
        /// <summary>
        /// Builds a new Trace from each trace of the source list together with the given probes,
        /// keeping the source order.
        /// </summary>
        public TraceList(TraceList traces, TraceProbeList probes)
            : base()
        {
            foreach (Trace t in traces)
            {
                Add(new Trace(t, probes));
            }
        }
        /// <summary>
        /// Linear search comparing id values, not references; returns the first match, or -1 for a
        /// null id or when no trace matches.
        /// </summary>
        public int IndexOf(TraceId id)
        {
            // Look for the TraceId in the list
            if (id != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Id.Value == id.Value)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Same scan as IndexOf, but returns the trace itself; an unknown id throws an Exception
        /// whose message includes the id text, and a null id ends in a NullReferenceException
        /// instead.
        /// </summary>
        public Trace this[TraceId id]
        {
            get
            {
                // Look for the TraceId in the list
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Id.Value == id.Value)
                    {
                        return this[i];
                    }
                }
                throw new Exception("TraceId " + id.ToString() + " not in Trace list");
            }
        }
        /// <summary>
        /// Forwards to the base list, keeping integer indexing available next to the TraceId
        /// indexer.
        /// </summary>
        public Trace this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }
        /// <summary>
        /// Treats On and Disabled alike and ignores whether the trace is enabled;
        /// NumberOfTracesWithPeakDetectEnabledOrDisabled also requires Enabled.
        /// </summary>
        public List<TraceId> TraceIdsWithPeakDetect
        {
            get
            {
                List<TraceId> retVal = new List<TraceId>();

                // Loop over all Traces in list
                for (int i=0; i<Count; i++)
                {
                    if (   ((this[i].PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On))
                        || (TracePeakDetect.PeakDetectStatus.Disabled == this[i].PeakDetect.Value) )
                    {
                        retVal.Add(new TraceId(this[i].Id));
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// Like TraceIdsWithPeakDetect but for the filter: On or Disabled qualifies, whatever
        /// Enabled is.
        /// </summary>
        public List<TraceId> TraceIdsWithFilter
        {
            get
            {
                List<TraceId> retVal = new List<TraceId>();

                // Loop over all Traces in list
                for (int i=0; i<Count; i++)
                {
                    if (   ((this[i].Filter.Value == TraceFilter.FilterStatus.On))
                        || (TraceFilter.FilterStatus.Disabled == this[i].Filter.Value) )
                    {
                        retVal.Add(new TraceId(this[i].Id));
                    }
                }
                return retVal;
            }
        }
        public List<TraceId> TraceIdsEnabled
        {
            get
            {
                List<TraceId> retVal = new List<TraceId>();

                // Loop over all Traces in list
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Enabled.Value)
                    {
                        retVal.Add(new TraceId(this[i].Id));
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// Counts traces that are both enabled and have the filter On. Example: filters On/enabled,
        /// Disabled/enabled and On/not enabled give 1 here, 2 from
        /// NumberOfTracesWithFilterEnabledOrDisabled and 3 ids from TraceIdsWithFilter.
        /// </summary>
        public int NumberOfTracesWithFilterEnabled
        {
            get
            {
                int count = 0;

                // Loop over all Traces in list
                for (int i=0; i<Count; i++)
                {
                    if ((this[i].Filter.Value == TraceFilter.FilterStatus.On) && (true == this[i].Enabled.Value))
                    {
                        count++;
                    }
                }
                return count;
            }
        }
        public int NumberOfTracesWithFilterEnabledOrDisabled
        {
            get
            {
                int count = 0;

                // Loop over all Traces in list
                for (int i=0; i<Count; i++)
                {
                    if (   ((this[i].Filter.Value == TraceFilter.FilterStatus.On))
                        || (TraceFilter.FilterStatus.Disabled == this[i].Filter.Value) )
                    {
                        if (true == this[i].Enabled.Value)
                        {
                            count++;
                        }
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Counts only enabled traces with peak detection On; Disabled is left out.
        /// </summary>
        public int NumberOfTracesWithPeakDetectEnabled
        {
            get
            {
                int count = 0;

                // Loop over all Traces in list
                for (int i = 0; i < Count; i++)
                {
                    if ((this[i].PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On) && (true == this[i].Enabled.Value))
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Counts enabled traces whose peak detection is On or Disabled.
        /// </summary>
        public int NumberOfTracesWithPeakDetectEnabledOrDisabled
        {
            get
            {
                int count = 0;

                // Loop over all Traces in list
                for (int i = 0; i < Count; i++)
                {
                    if (((this[i].PeakDetect.Value == TracePeakDetect.PeakDetectStatus.On))
                        || (TracePeakDetect.PeakDetectStatus.Disabled == this[i].PeakDetect.Value))
                    {
                        if (true == this[i].Enabled.Value)
                        {
                            count++;
                        }
                    }
                }
                return count;
            }
        }

        public int NumberOfTracesEnabled
        {
            get
            {
                int count = 0;

                // Loop over all Traces in list
                for (int i = 0; i < Count; i++)
                {
                    if (true == this[i].Enabled.Value)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Passes the same playback flag and settings to each trace in list order.
        /// </summary>
        public void SetAttibuteVisibility(bool inPlaybackMode, ScopeSettings scopeSettings)
        {
            foreach (Trace trace in this)
            {
                trace.SetAttibuteVisibility(inPlaybackMode, scopeSettings);
            }
        }
    }
}
