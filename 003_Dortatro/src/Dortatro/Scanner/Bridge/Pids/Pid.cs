/*
 * Holds the timestamped samples of one named value. A dictionary keyed by timestamp serves
 * lookups, and a list kept in arrival order serves iteration. Every member that touches either
 * collection locks the dictionary, and additions and clears change both together, so the two stay
 * in step. AddSample only appends, so SortSamples must run before the list is in timestamp order.
 * Readers get a copy of the list, and a blank sample instead of null when a timestamp is missing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DortaTro.Scanner.Bridge.Pids
{
    public class Pid
    {
        public const int INVALId_Pid_Id = -1;

        private string pidName;
        private Dictionary<long, PidSample> timestampToSampleMap = new Dictionary<long, PidSample>();
        private List<PidSample> samples = new List<PidSample>();

        internal Pid(string pidName)
        {
            this.pidName = pidName;
        }

        public string PidName
        {
            get { return pidName; }
            set { pidName = value; }
        }

        internal void AddSample(PidSample sample)
        {
            // The dictionary is also the lock object for the list, so both collections are guarded
            // by this one lock.
            lock (timestampToSampleMap)
            {
                // prevents multiple data with the same timestamp
                if (!timestampToSampleMap.ContainsKey(sample.Timestamp))
                {
                    // A sample goes into both collections or neither, so the list never holds two
                    // samples with the same timestamp; a later duplicate is dropped and the first
                    // one kept.
                    timestampToSampleMap.Add(sample.Timestamp, sample);
                    samples.Add(sample);
                }
            }
        }

        internal void SortSamples()
        {
            lock (timestampToSampleMap)
            {
                // Sorting happens under the same lock as AddSample, so no sample is appended while
                // the list is being reordered.
                samples.Sort(CompareTimestamps);
            }
        }

        /// <summary>
        /// The timestamps are compared as longs, so gaps of any size yield the correct sign.
        /// </summary>
        internal static int CompareTimestamps(PidSample a, PidSample b)
        {
            return a.Timestamp.CompareTo(b.Timestamp);
        }

        public void Clear()
        {
            lock (timestampToSampleMap)
            {
                timestampToSampleMap.Clear();
                samples.Clear();
            }
        }

        public PidSample SampleAt(long timestamp)
        {
            PidSample sample;
            lock (timestampToSampleMap)
            {
                timestampToSampleMap.TryGetValue(timestamp, out sample);
                if (sample == null)
                {
                    // A missing timestamp yields a new blank sample carrying that timestamp, so
                    // callers always receive an object and need no null check.
                    return new PidBlankSample(timestamp);
                }
            }
            return sample;
        }

        internal bool HasSampleAt(long timestamp)
        {
            lock (timestampToSampleMap)
            {
                return timestampToSampleMap.ContainsKey(timestamp);
            }
        }

        /// <summary>
        /// The wrapper holds a copy of the list taken under the lock, so it does not reflect later
        /// additions and clears.
        /// </summary>
        public ReadOnlyCollection<PidSample> Samples
        {
            get
            {
                lock (timestampToSampleMap)
                {
                    return new List<PidSample>(samples).AsReadOnly();
                }
            }
        }

        public bool IsAlwaysRetrieved(int dataItem)
        {
            lock (timestampToSampleMap)
            {
                // The answer comes from the first sample in list order, which is the earliest one
                // after SortSamples; with no samples the result is false.
                return samples.Count > 0 && samples[0].AlwaysRetrieved;
            }
        }
    }
}
