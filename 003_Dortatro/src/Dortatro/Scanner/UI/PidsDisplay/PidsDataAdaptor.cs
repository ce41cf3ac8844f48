/*
 * Presents a PidsData store through the DisplayData interface that the display layer uses,
 * forwarding events, clearing, buffer filling, names, counts and pause or resume calls to it. The
 * event accessors attach handlers directly to the store's own events, so the store itself calls
 * subscribers. Questions about an item's type, options or collection are answered from that item's
 * sample at the newest index, SampleCount - 1, or at index 0 when there are no samples. The answer
 * then depends on the sample's runtime type: string samples carry a list of options, double
 * samples a numeric value, and blank samples neither.
 */
using System;
using DortaTro.Scanner.Bridge.Pids;
using BradaVio.ScannerApp.DataDisplay;
using System.Collections.ObjectModel;

using System.Collections.Generic;


namespace DortaTro.Scanner.UI.PidsDisplay
{
    class PidsDataAdaptor : DisplayData
    {
        PidsData pidsData;

        public event EventHandler DataCollectionStarted
        {
            // Adding or removing a handler here changes the store's invocation list directly; the
            // adaptor keeps no handlers of its own.
            add { pidsData.DataCollectionStarted += value; }
            remove { pidsData.DataCollectionStarted -= value; }
        }
        public event EventHandler DataCollectionStopped
        {
            add { pidsData.DataCollectionStopped += value; }
            remove { pidsData.DataCollectionStopped -= value; }
        }
        public override event EventHandler DataListItemsChanged
        {
            add { pidsData.PidListItemsChanged += value; }
            remove { pidsData.PidListItemsChanged -= value; }
        }
        public override event EventHandler NonGraphingListItemsChanged
        {
            add { pidsData.NonGraphingPidListItemsChanged += value; }
            remove { pidsData.NonGraphingPidListItemsChanged -= value; }
        }
        public event EventHandler DataLost
        {
            add { pidsData.PidsDataLost += value; }
            remove { pidsData.PidsDataLost -= value; }
        }
        public override event EventHandler SampleCountChanged
        {
            add { pidsData.SampleCountChanged += value; }
            remove { pidsData.SampleCountChanged -= value; }
        }

        public PidsDataAdaptor(PidsData pidsData)
        {
            this.pidsData = pidsData;
        }

        public override void Clear()
        {
            pidsData.Clear();
        }

        public override void ClearCollectedSamples()
        {
            pidsData.ClearCollectedSamples();
        }

        public override void FillBufferWithSampleRange(int pidId, int startSampleNumber, int endSampleNumber, double[] buffer, int bufferOffset)
        {
            pidsData.FillBufferWithSampleRange(pidId, startSampleNumber, endSampleNumber, buffer, bufferOffset);
        }

        public override List<string> GetNonGraphingPids()
        {
            return pidsData.GetNonGraphingPids();
        }

        public override double GetSampleValue(int pidId, int sampleNumber)
        {
            // The value comes from whatever sample the store returns for this index, with no check
            // on the sample's type.
            return (pidsData.GetSample(pidId, sampleNumber)).Value;
        }

        public override string GetSampleText(int pidId, int sampleNumber)
        {
            return pidsData.GetSample(pidId, sampleNumber).ToString();
        }

        public override SampleType GetSampleType(int pidId)
        {
            // Unknown is the starting value, so a null sample or a sample of any type other than
            // the three checked below also yields Unknown.
            SampleType type = SampleType.Unknown;
            int index = 0;

            // For example, with SampleCount 5 the sample at index 4 is examined; with SampleCount
            // 0 index 0 is used.
            if (pidsData.SampleCount > 0)
            {
                index = pidsData.SampleCount-1;
            }
            PidSample sample = pidsData.GetSample(pidId, index);
            if (sample is PidStringValue)
            {
                type = SampleType.String;
            }
            else if (sample is PidDoubleValue)
            {
                type = SampleType.Numeric;
            }
            else if (sample is PidBlankSample)
            {
                type = SampleType.Unknown;
            }
            return type;
        }

        public override int GetStringValueCount(int pidId)
        {
            int index = 0;

            if (pidsData.SampleCount > 0)
            {
                index = pidsData.SampleCount - 1;
            }
            // Precondition: the newest sample for pidId must be a PidStringValue, because the as
            // cast gives null for any other type and ListOfOptions is then read from it.
            string[] optionsList =
                (pidsData.GetSample(pidId, index) as PidStringValue).ListOfOptions;

            return optionsList.Length;
        }

        public override string GetStringValue(int pidId, int sampleValue)
        {
            int index = 0;

            if (pidsData.SampleCount > 0)
            {
                index = pidsData.SampleCount - 1;
            }
            PidSample sample = pidsData.GetSample(pidId, index);

            // Blank and numeric samples have no options, so their own text is returned whatever
            // sampleValue is.
            if (sample is PidBlankSample ||
                sample is PidDoubleValue)
            {
                return sample.ToString();
            }

            if (sample != null)
            {
                // At this point the sample is neither blank nor double, and it is treated as a
                // PidStringValue.
                string[] optionsList = (sample as PidStringValue).ListOfOptions;
                // sampleValue is an index into the options. With three options, values 0 to 2 map
                // to text, while -1 or 3 give an empty string.
                if (sampleValue < 0 ||
                    sampleValue >= optionsList.Length)
                {
                    return string.Empty;
                }

                return (pidsData.GetSample(pidId, index) as PidStringValue).ListOfOptions[sampleValue];
            }

            return string.Empty;
        }

        public override string GetDataItemName(int dataItemId)
        {
            return pidsData.GetPidName(dataItemId);
        }

        public override int GetDecimalPlaces(int dataItemId)
        {
            return pidsData.GetDecimalPlaces(dataItemId);
        }

        public override bool IsDataItemCollectionRequired(int pidId)
        {
            int index = 0;
            if (pidsData.SampleCount > 0)
            {
                index = pidsData.SampleCount - 1;
            }
            // The flag is read from the newest sample for pidId, so the answer follows the latest
            // reading instead of the first one.
            return pidsData.GetSample(pidId,index).AlwaysRetrieved;
        }

        public override int DataItemCount
        {
            get { return pidsData.PidCount; }
        }
        public override ReadOnlyCollection<int> DataItemIds
        {
            get { return pidsData.PidIds; }
        }
        public override int SampleCount
        {
            get { return pidsData.SampleCount; }
        }

        public override DisplayDataType DataType
        {
            // This adaptor reports its data as Live whatever the store holds.
            get { return DisplayDataType.Live; }
        }

        public override void StopReadingData()
        {
            pidsData.StopReadingData();
        }

        public override void PauseReadingData()
        {
            // Pause and resume only toggle this one flag on the store; unlike StopReadingData, no
            // other method of the store is called.
            pidsData.PausePidsUpdate = true;
        }

        public override void ResumeReadingData()
        {
            pidsData.PausePidsUpdate = false;
        }

        public override string[] GetListOfOptions(int dataItemId)
        {
            // Stays null unless the newest sample is neither blank nor numeric, so items without
            // options give null rather than an empty array.
            string[] optionsList = null;

            int index = 0;

            if (pidsData.SampleCount > 0)
            {
                index = pidsData.SampleCount - 1;
            }
            PidSample sample = pidsData.GetSample(dataItemId, index);
            if (sample != null &&
                !(sample is PidBlankSample) &&
                !(sample is PidDoubleValue))
            {
                optionsList =
                    (sample as PidStringValue).ListOfOptions;
            }
            return optionsList;
        }

        public bool IsAlwaysRetrieved(int dataItem)
        {
            // Unlike IsDataItemCollectionRequired, this defers to the store instead of reading the
            // newest sample here.
            return pidsData.IsAlwaysRetrieved(dataItem);
        }

        internal void CustomiseDataListItems()
        {
            pidsData.CustomiseDataListItems();
        }
    }
}
