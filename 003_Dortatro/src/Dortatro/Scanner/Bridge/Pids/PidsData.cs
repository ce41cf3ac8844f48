using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge.Pids
{
	/// <summary>
	/// <para>A collection of <see cref="Pid">Pids</see> data received back
	/// from the software module from a diagnostic/records download.</para>
	/// <para>The collection is a collection of <see cref="Pid">Pids</see>, dictionary keyed on the Pid id.
	/// Each Pid has a list of <see cref="PidSample">PidSample</see> objects - one object per time sample taken
	/// from the diagnostic/records download.</para>
	/// <para>This class also raises events if any of the base collection is modified externally.</para>
	/// </summary>
	/// <seealso cref="Pid">Pid</seealso>
	/// <seealso cref="PidSample">PidSample</seealso>
	/// <seealso cref="PidsDataSkin">PidsDataSkin</seealso>
	/// <seealso cref="PidsDataControl">PidsDataControl</seealso>
	public class PidsData : UserInteractor
	{
		/// <summary>
		/// Graphed Pids only. Samples marked SuppressGraphing go to nonGraphedPidsMap and never
		/// touch pidIds or the shared timestamps.
		/// </summary>
		private Dictionary<int, Pid> pidsMap = new Dictionary<int,Pid>();
		private Dictionary<int, Pid> nonGraphedPidsMap = new Dictionary<int, Pid>();
		/// <summary>
		/// Holds the keys of pidsMap in order of first arrival. UpdatePidValue adds to both and
		/// Clear empties both; ClearCollectedSamples expects every entry here to be a key of
		/// pidsMap.
		/// </summary>
		private List<int> pidIds = new List<int>();
		/// <summary>
		/// Shared time axis for all graphed Pids, kept ascending. Sample number n in GetSample and
		/// FillBufferWithSampleRange means sampleTimestamps[n].
		/// </summary>
		private List<long> sampleTimestamps = new List<long>();

		private InterruptASSMKTaskCallback stopReadingPids;
		private InterruptASSMKTaskCallback customisePidList;
		private bool dataLost;
		private bool stopRequested;
		/// <summary>
		/// Set once per frame by StartingUpdateOfPids as DateTime.Now.Ticks / 10000, i.e.
		/// milliseconds, and stamped on every sample of that frame so the samples line up. For
		/// example, 12,345,670,000 ticks gives 1,234,567.
		/// </summary>
		private long currentSampleTimeStamp;

		/// <summary>
		/// Occurs in response to a call to <see cref="StopReadingData"/>.
		/// </summary>
		public event EventHandler DataCollectionStopped;
		/// <summary>
		/// Occurs when data is being added to the collection from a diagnostic/records download.
		/// </summary>
		public event EventHandler CollectingData;
		/// <summary>
		/// Occurs when the collection is lose any synchronisation between Pids and
		/// their holding samples.
		/// </summary>
		public event EventHandler PidsDataLost;
		/// <summary>
		/// Occurs when a buffer of Pids data has been loaded from an external
		/// source, usually a call to <see cref="LoadBuffer(IPidCollectionBufferSerializer)"/>
		/// </summary>
		public event EventHandler PidDataLoaded;
		/// <summary>
		/// Occurs when a buffer of Pids data has been loaded from a file, usually from a
		/// call to <see cref="LoadBuffer(String)"/>.
		/// </summary>
		public event EventHandler PidFileDataLoaded;			//Load from file
		/// <summary>
		/// Occurs when the Pids data collection is saved to an external source,
		/// usually a call to <see cref="SaveBuffer(IPidCollectionBufferSerializer)"/>
		/// </summary>
		public event EventHandler PidDataSaved;
		/// <summary>
		/// Occurs when any Pids are added or removed from the collection.
		/// </summary>
		public event EventHandler PidListItemsChanged;
		/// <summary>
		/// Occurs when any of the Pids that are not graphable are added or removed from the collection.
		/// </summary>
		public event EventHandler NonGraphingPidListItemsChanged;
		/// <summary>
		/// Occurs when a new sample is added or removed from the collection.
		/// </summary>
		public event EventHandler SampleCountChanged;
		/// <summary>
		/// Occurs when the collection first starts receiving data from a diagnostic/records
		/// download.
		/// </summary>
		public event EventHandler DataCollectionStarted;
		
		/// <summary>
		/// Gets or sets whether update of PID values from the Software Module is paused.
		/// </summary>
		public bool PausePidsUpdate
		{
			get
			{
				return (this.pausePidsUpdate);
			}
			set
			{
				pausePidsUpdate = value;
			}
		}

        private bool pausePidsUpdate = false;

        /// <summary>
        /// Returns the ids of all managed Pids.
        /// </summary>
        /// <value>Pid ids</value>
        public ReadOnlyCollection<int> PidIds
        {
            get
            {
                return pidIds.AsReadOnly();
            }
        }

		/// <summary>
		/// Gets the name of the PID.
		/// </summary>
		/// <param name="dataItemId">The data item id.</param>
		/// <returns></returns>
		public string GetPidName(int dataItemId)
		{
			Pid a;
			pidsMap.TryGetValue(dataItemId, out a);

			if (a != null)
			{
				return a.PidName;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the decimal places eg 0.00 = 2, 0 = 0
		/// </summary>
		/// <param name="dataItemId">The data item id.</param>
		/// <returns></returns>
		public int GetDecimalPlaces(int dataItemId)
		{
			Pid aPid;
			pidsMap.TryGetValue(dataItemId, out aPid);

			// Reads the sample at the first timestamp, so at least one sample must have been
			// collected. The precision of that first sample stands for the whole Pid.
			PidSample zeroSample = aPid.SampleAt(sampleTimestamps[0]);
			if (zeroSample is PidDoubleValue)
			{
				return ((PidDoubleValue)zeroSample).DecimalPlaces;
			}

			return 0;
		}

		#region Strategically done/editted in this class

        /// <summary>
        /// Returns the count of all managed Pids.
		/// </summary>
        public int PidCount
        {
            get
            {
                int retVal;

                lock (pidIds)
                {
                    retVal = pidIds.Count;
                }

                return retVal;
            }
        }

		/// <summary>
		/// Returns the count of all PidSamples held in the collection.
		/// </summary>
		public int SampleCount
		{
			get
			{
				int retVal;

                lock (sampleTimestamps)
                {
                    retVal = sampleTimestamps.Count;
                }

                return retVal;
			}
		}

		/// <summary>Returns a PidSample for an indexed Pid.
		/// </summary>
		/// <param name="pidId">Requested PID</param>
		/// <param name="sampleNumber">Requested sample number as an index</param>
		/// <returns><see cref="PidSample">PidSample</see></returns>
		/// <remarks>In addition to returning the Pid for the requested Pid Id
		/// it will also determine whether this Pid has much samples as there
		/// are sample timestamps for each Pid. If the Pid cannot hold enough samples
		/// for the requested sample number then a <see cref="PidBlankSample">
		/// PidBlankSample</see> is returned.</remarks>
		public PidSample GetSample(int pidId, int sampleNumber)
		{
			Pid aPid = null;
			long timestamp = 0L;

			// make timestamping redundant
			if ((sampleNumber >= 0) && (sampleNumber < this.sampleTimestamps.Count))
			{
				timestamp = this.sampleTimestamps[sampleNumber];
			}

			lock (this.pidsMap)
			{
				this.pidsMap.TryGetValue(pidId, out aPid);

				if (aPid != null)
				{
					return aPid.SampleAt(timestamp);
				}
			}

			// An unknown Pid id returns a blank sample rather than null, so callers need no null
			// check.
			return new PidBlankSample(timestamp);
		}

		/// <summary>
		/// Gets a list of the pids that do not require graphing, each with its first sample.
		/// </summary>
		public List<string> GetNonGraphingPids()
		{
			List<string> returnedList = new List<string>();
			
			Pid currentPid;

			foreach(KeyValuePair<int,Pid> kvp in nonGraphedPidsMap)
			{
				currentPid = kvp.Value;
				if(currentPid.Samples.Count > 0)
				{
					// Only the first sample is shown, separated from the name by three spaces.
					// Non-graphed Pids without samples are left out.
					returnedList.Add(currentPid.PidName + "   " + currentPid.Samples[0].ToString());
				}
			}

			return returnedList;

		}

        /// <summary>
        /// This function fills a buffer with a range of sample values of a Pid,
        /// holding the lock on the Pids map for the whole range.
        /// </summary>
        /// <param name="pidId">Requested PID</param>
        /// <param name="buffer">field of doubles</param>
        /// <param name="bufferOffset">offset to start filling from</param>
        /// <param name="startSampleNumber">Requested start sample number</param> 
        /// <param name="endSampleNumber">Requested finish sample number</param> 
        public void FillBufferWithSampleRange(int pidId, int startSampleNumber, int endSampleNumber, double[] buffer, int bufferOffset)
        {
            if (buffer.Length < (endSampleNumber - startSampleNumber))
                throw new ArgumentException("Buffer is not large enough to collect all samples");

            Pid aPid = null;
            long timestamp = 0L;

            lock (pidsMap)
            {
                pidsMap.TryGetValue(pidId, out aPid);

                if (aPid != null)
                {
                    int fillIndex = 0;
                    // Both ends are inclusive, so start 10 and end 14 write five values, to
                    // buffer[bufferOffset] through buffer[bufferOffset + 4]. An index past the
                    // timestamps reuses the last valid timestamp, or 0 if there was none. An
                    // unknown Pid leaves the buffer untouched.
                    for (int i = startSampleNumber; i <= endSampleNumber; i++)
                    {
                        // make timestamping redundant
                        if ((i >= 0) && (i < this.sampleTimestamps.Count))
                        {
                            timestamp = this.sampleTimestamps[i];
                        }
                        buffer[bufferOffset + fillIndex++] = aPid.SampleAt(timestamp).Value;
                    }
                }
            }
        }

		/// <summary>
		/// <para>Returns a collection of PidSamples for a requested Pid. The order of the
		/// set of PidSamples is the same as the Pid's list of sample timestamps, from the
		/// lowest timestamp to the highest.</para>
		/// </summary>
		/// <param name="pidId">Requested Pid</param>
		/// <returns>Collection of <see cref="PidSample">PidSample</see>s matching
		/// the Pid's list of sample timestamps.</returns>
		/// <remarks>
		/// <para>The Pids hold onto the <see cref="PidSample">PidSample</see>s
		/// as long as the Pids are not cleared. Call
		/// <see cref="ClearCollectedSamples()">ClearCollectedSamples()</see> to clear
		/// the samples.</para>
		/// </remarks>
		internal ReadOnlyCollection<PidSample> GetSamplesFor(int pidId)
		{
			List<PidSample> lstEmptyList = new List<PidSample>();
			Pid aPid = null;
			lock (this.pidsMap)
			{
				this.pidsMap.TryGetValue(pidId, out aPid);

				if (aPid != null)
				{
					return aPid.Samples;
				}
			}
			return lstEmptyList.AsReadOnly();
		}

		/// <summary>Returns a collection of the list of sample timestamps, ordered
		/// from lowest to highest.
		/// </summary>
		/// <value><see cref="ReadOnlyCollection">ReadOnlyCollection</see> of 64bit
		/// timestamps</value>
		internal ReadOnlyCollection<long> Timestamps
		{
			get
			{
				ReadOnlyCollection<long> readonlyTimestamps;
				lock (this.sampleTimestamps)
				{
					// AsReadOnly wraps the live list rather than copying it, so timestamps added
					// later show through this view.
					readonlyTimestamps = this.sampleTimestamps.AsReadOnly();
				}
				return readonlyTimestamps;
			}
		}

		/// <summary>
		/// Updates a Pid value
		/// </summary>
		/// <param name="pidName">Name of Pid</param>
		/// <param name="pidId">Pid unique identifier</param>
		/// <param name="sample">The <see cref="PidSample">PidSample</see> object - containing
		/// the timestamp and the sampled value.</param>
		internal void UpdatePidValue(string pidName, int pidId, PidSample sample)
		{
			// remove any whitespace from the start and end of the Pid name field
			// this should remove any true false space appended to the pid at runtime
			pidName = pidName.Trim();

			Pid aPid;
			// A non-graphed Pid keeps the name from its first sample. Later names for the same id
			// are ignored.
			if (sample.SuppressGraphing)
			{
				lock (nonGraphedPidsMap)
				{
					nonGraphedPidsMap.TryGetValue(pidId, out aPid);

					if (aPid == null)
					{
						// Didn't find a Pid with the same Id, create one
						nonGraphedPidsMap.Add(pidId, new Pid(pidName));
					}

					// Raised for every incoming sample, even when the Pid already existed, and
					// before the sample is added.
					RaiseEvent(NonGraphingPidListItemsChanged, EventArgs.Empty);
					nonGraphedPidsMap[pidId].AddSample(sample);
				}
				return;
			}

			// lock on the map
			lock (this.pidsMap)
			{
				// Get a hold on a Pid from the map
				this.pidsMap.TryGetValue(pidId, out aPid);

				if (aPid == null)
				{
					// Didn't find a Pid with the same Id, create one
					this.pidsMap.Add(pidId, new Pid(pidName));
					this.pidIds.Add(pidId);
					this.RaiseEvent(this.PidListItemsChanged, EventArgs.Empty);
				}
				else
				{
					// Found a matching Pid with the same Id, replace it
					if (aPid.PidName != pidName)
					{
						aPid.PidName = pidName;
						this.pidsMap[pidId] = aPid;		// Update the map
						this.RaiseEvent(this.PidListItemsChanged, EventArgs.Empty);
					}
				}

				// Add the data from the PID
				this.pidsMap[pidId].AddSample(sample);
			}
		}

		/// <summary>
		/// Updates all the Pids that didn't get collected during the time period
		/// specified by the timestamp value.
		/// </summary>
		/// <param name="timestamp"></param>
		internal void SynchroniseUncollectedPids(long timestamp)
		{
			// Re-sorting keeps the axis ascending even if a frame timestamp arrives out of order.
			this.sampleTimestamps.Add(timestamp);
			this.sampleTimestamps.Sort();

			foreach(Pid aPid in this.pidsMap.Values)
			{
				// A Pid that got no sample this frame is one short of the timestamp count. One
				// blank at this timestamp restores it: with 5 timestamps and 4 samples, the blank
				// makes 5. Only one blank is added per call, so a Pid that is further behind stays
				// behind.
				if (aPid.Samples.Count != this.sampleTimestamps.Count)
				{
					aPid.AddSample(new PidBlankSample(timestamp));
				}
			}

			this.RaiseEvent(this.SampleCountChanged);
		}

		/// <summary>
		/// Call this when PidCollectionLost has been raised. This method will try
		/// to re-synchronise all Pids which have samples missing with blank samples
		/// </summary>
		internal void SynchroniseAllPidsSamples()
		{
			// CAREFUL: this goes through every combination of timestamps against
			// all Pids, creating time to run the routine

			// Loop through on all Pids and sort out their samples
			foreach(Pid aPid in this.pidsMap.Values)
			{
				// loop through on the pid's timestamps
				foreach(PidSample aSample in aPid.Samples)
				{
					// here is a sample
					if (!this.sampleTimestamps.Contains(aSample.Timestamp))
					{
						// found, if this is not part of the all timestamps list, add it
						this.sampleTimestamps.Add(aSample.Timestamp);

						// Loop through on all Pids to make them contain this timestamp
						foreach(Pid aTestPid in this.pidsMap.Values)
						{
							// The Pid being walked already holds this timestamp, so it never
							// receives a blank here. Its own sample list is not changed while its
							// loop runs.
							if (!aTestPid.HasSampleAt(aSample.Timestamp))
							{
								aTestPid.AddSample(new PidBlankSample(aSample.Timestamp));
							}
						}
					}
				}
			}

			// Finally sort all Pid samples
			foreach(Pid aPid in this.pidsMap.Values)
			{
				// Blanks were appended at the end of each list, so sorting restores timestamp
				// order.
				aPid.SortSamples();
			}
		}
		#endregion

		internal void UpdatePidValue(string name, PidSample sample)
		{
			// If Pids are being paused, then ignore all data coming in
			if (this.pausePidsUpdate)
			{
				return;
			}

			// Every sample through this overload uses id -1. All of them share one Pid entry,
			// which takes the most recent name.
			this.UpdatePidValue(name, -1, sample);
		}
		#region Clear and Load/Save

		/// <summary>Clears all the data from the collection.
		/// </summary>
		/// <remarks>
		/// <para>In addition to clearing the managed Pids <see cref="PidSample">PidSample</see>s,
		/// this routine will also clear the sample timestamps.</para>
		/// <para>See <see cref="ClearCollectedSamples">ClearCollectedSamples</see> an alternative
		/// for clearing all the samples without changing the identity of the Pids.</para>
		/// </remarks>
		public void Clear()
		{
			// lock the Pids Map, remove all Pids
			lock (this.pidsMap)
			{
				// Unlike ClearCollectedSamples, this also removes the Pids themselves and the
				// non-graphed Pids.
				this.pidIds.Clear();
				this.pidsMap.Clear();
				this.sampleTimestamps.Clear();
				this.nonGraphedPidsMap.Clear();
			}

			// raise the pid list change event
			this.RaiseEvent(this.PidListItemsChanged);
			this.RaiseEvent(this.SampleCountChanged);
			this.RaiseEvent(this.NonGraphingPidListItemsChanged);
		}

		/// <summary>Clears all the samples (and timestamps) but does not remove the
		/// Pids themselves.
		/// </summary>
		/// <remarks>Unlike <see cref="Clear">Clear</see>, this method will only clean up the
		/// samples in the Pids list, and the number of timestamps remaining, but
		/// will not remove the Pids themselves. Therefore, you will see <i>empty</i>
		/// Pids.</remarks>
		public void ClearCollectedSamples()
		{
			lock (this.pidsMap)
			{
				for (int i=0; i < this.pidIds.Count; i++)
				{
					// Only graphed Pids are emptied here. Non-graphed Pids keep their samples.
					this.pidsMap[this.pidIds[i]].Clear();
				}
				this.sampleTimestamps.Clear();
			}
			this.RaiseEvent(this.SampleCountChanged);
		}

		/// <summary>
		/// Loads a buffer from a file
		/// </summary>
		/// <param name="fileName">Full file path and file name</param>
		public void LoadBuffer(string fileName)
        {
            PidFileSerializer aPidFileSerializer = new PidFileSerializer(fileName);
            this.LoadBuffer(aPidFileSerializer);
        }

		/// <summary>
		/// Loads a buffer from an external source specified by a serializer class
		/// </summary>
		/// <param name="serializer">Serializer class</param>
		public void LoadBuffer(IPidCollectionBufferSerializer serializer)
		{
			// The events fire only after Load returns. An exception from Load skips all three.
			serializer.Load(this);
			this.RaiseEvent(this.PidDataLoaded);
			this.RaiseEvent(this.PidListItemsChanged);
			this.RaiseEvent(this.PidFileDataLoaded);
		}

		/// <summary>
		/// Saves the current buffer to a file
		/// </summary>
		/// <param name="fileName">Full file path and filename</param>
		public void SaveBuffer(string fileName)
		{
			PidFileSerializer aPidFileSerializer = new PidFileSerializer(fileName);
			this.SaveBuffer(aPidFileSerializer);
		}

		/// <summary>
		/// Saves the buffer using the specified serializer class
		/// </summary>
		/// <param name="serializer">Serializer class</param>
		public void SaveBuffer(IPidCollectionBufferSerializer serializer)
		{
			serializer.Save(this);
			this.RaiseEvent(this.PidDataSaved);
		}
		#endregion

        #region Event hooks

        /// <summary>
        /// Hooks the Pid callbacks of this collection into the event sink.
		/// </summary>
		internal void SetupEventSinkHandlers(ref IAssmkEventSink eventSink)
		{
			// The sink drives one frame as StartingUpdateOfPids, then value, string or
			// missing-value callbacks, then FrameComplete.
			eventSink.StartUpdatingPids =
				new StartUpdatingPids(this.StartingUpdateOfPids);
			eventSink.UpdatePidValue =
				new UpdatePidValueCallback(UpdatePidValue);
            eventSink.UpdatePidString =
                new UpdatePidStringCallback(UpdatePidString);
            eventSink.UpdatePidValueMissing =
                new UpdatePidValueMssingCallback(this.UpdatePidValueMissing);
			eventSink.EndUpdatingPids =
				new EndUpdatingPidsCallback(this.FrameComplete);
		}
        #endregion


        /// <summary>
        /// This method is used to check if the given dataItem is a pid which is 
        /// always retrieved.
        /// </summary>
        public bool IsAlwaysRetrieved(int dataItem)
        {
            Pid aPid = null;
            // TryGetValue runs first, so an unknown id gives false without calling into a Pid.
            // Only graphed Pids are searched.
            return (this.pidsMap.TryGetValue(dataItem, out aPid) && aPid.IsAlwaysRetrieved(dataItem));
        }

		/// <summary>
		/// This stops the reading of aPid from the logic/readout box etc.
		/// </summary>
		public void StopReadingData()
		{
			// DataCollectionStopped is raised even with no stop callback. stopRequested is only
			// set when the callback exists, and then the next FrameComplete clears all data.
			this.RaiseEvent(this.DataCollectionStopped);
			if (this.stopReadingPids != null)
			{
				this.stopReadingPids();
				this.stopRequested = true;
			}
		}

        /// <summary>
        /// Customises the dynamic list items collection appropriately - defined by the SMK
        /// framework.
        /// </summary>
        public void CustomiseDataListItems()
        {
            if (this.customisePidList != null)
            {
                this.customisePidList();
            }
        }
 		
		#region Private implementation (callbacks)

		#region Event raising

		/// <summary>
		/// Starts the updates of pids
		/// </summary>
		/// <param name="numberOfPids"></param>
        /// <param name="numberOfAlwaysRetrievedPids">No. of pids to be always retrieved</param>
        /// <param name="pidListWasAltered">true - only if the list of pids used for the dynamic data display was changed
        /// false - if the same list of pids from last time are used for the dynamic data display.</param>
        /// <param name="firstTime">True - if in the same instance of the P/R routine this method is called for the first
        /// time.</param>
		/// <param name="stopReadingPids"></param>
		/// <param name="customisePidList"></param>
		private void StartingUpdateOfPids(int numberOfPids, int numberOfAlwaysRetrievedPids, bool pidListWasAltered,
            bool firstTime, InterruptASSMKTaskCallback stopReadingPids,
			InterruptASSMKTaskCallback customisePidList)
		{
			// If Pids are being paused, then ignore all data coming in
			if (this.pausePidsUpdate)
			{
				return;
			}

			this.dataLost = false;
			// Both callbacks are replaced at every frame start. While paused, the previous ones
			// stay in place.
			this.stopReadingPids = stopReadingPids;
			this.customisePidList = customisePidList;

			// A changed list keeps the Pids but drops their samples. A first call drops the Pids
			// too. When both flags are set, Clear runs after ClearCollectedSamples.
			if (pidListWasAltered)
			{
				this.RaiseEvent(this.PidListItemsChanged);
				this.ClearCollectedSamples();			// Change, also clear samples !!
			}
			if (firstTime)
			{
				this.Clear();
				this.RaiseEvent(this.DataCollectionStarted);
			}
			this.RaiseEvent(this.CollectingData);

			// Timestamp shenanigans: timestamp the current timeframe
            this.currentSampleTimeStamp = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
		}

		/// <summary>
		/// Called by the Diag. engine when the a Pid value is returned
		/// </summary>
		/// <param name="name">Name of the Pid</param>
		/// <param name="pidId">Unique Pid</param>
		/// <param name="units"><see cref="UnitType">UnitType</see> of the Pid</param>
		/// <param name="convertedValue">Converted double value from the rxed info</param>
		/// <param name="rawValue">Raw value of the byte data as returned from the Pid</param>
		/// <param name="decimalPlaces"></param>
		/// <param name="alwaysRetrieved"></param>
        /// <param name="suppressGraphing"></param>
		private void UpdatePidValue(int pidId, string name, UnitType units,
			double convertedValue, int rawValue, short decimalPlaces,
			bool alwaysRetrieved, bool suppressGraphing)
		{
			// If Pids are being paused, then ignore all data coming in
			if (this.pausePidsUpdate)
			{
				return;
			}
			// The sample is stamped with the frame time, not the time of this call.
			this.UpdatePidValue(
				name, pidId, new PidDoubleValue(
					this.currentSampleTimeStamp, units, convertedValue,
                    decimalPlaces, alwaysRetrieved, suppressGraphing));
        }

        /// <summary>
        /// Callback method for new string values - used by generic controls 
        /// </summary>
        /// <param name="pidId"></param>
        /// <param name="name"></param>
        /// <param name="units"></param>
        /// <param name="value"></param>
        /// <param name="listOfOptions"></param>
        /// <param name="optionIndex"></param>
        /// <param name="alwaysRetrieved"></param>
        /// <param name="suppressGraphing"></param>
        private void UpdatePidString(int pidId, string name, UnitType units,
            string value, string listOfOptions, int optionIndex,
            bool alwaysRetrieved, bool suppressGraphing)
        {
            // If Pids are being paused, then ignore all data coming in
            if (this.pausePidsUpdate)
            {
                return;
            }

            this.UpdatePidValue(
                name, pidId, new PidStringValue(
                    this.currentSampleTimeStamp, value, 
                    listOfOptions, optionIndex,
                    alwaysRetrieved, suppressGraphing));
        }

		/// <summary>
		/// Records that a Pid value was missing from the current frame
		/// </summary>
		/// <param name="pidId"></param>
		/// <param name="name"></param>
		private void UpdatePidValueMissing(int pidId, string name)
		{
			// This only sets a flag. The resynchronisation runs in FrameComplete once the whole
			// frame has arrived.
			this.dataLost = true;
		}

		/// <summary>
		/// Called when a frame of Pid updates is complete
		/// </summary>
		private void FrameComplete()
		{
			// A stop takes priority and discards everything. A frame with missing values
			// resynchronises every Pid; otherwise only this frame's timestamp is added and padded.
			if (this.stopRequested)
			{
				this.Clear();
				this.stopRequested = false;
			}
			else if (this.dataLost)
			{
				// Some Pid values were missing, resynchronise all samples
				this.SynchroniseAllPidsSamples();
			}
			else if (!this.pausePidsUpdate)
			{
				this.SynchroniseUncollectedPids(this.currentSampleTimeStamp);
			}
		}
		#endregion

		#endregion
    }
}
