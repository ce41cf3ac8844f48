using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// The data items and their samples as the data display sees them. Live and file sources
    /// derive from this.
    /// </summary>
    public abstract partial class DisplayData
    {
        public abstract event EventHandler DataListItemsChanged;
        public abstract event EventHandler NonGraphingListItemsChanged;
        public abstract event EventHandler SampleCountChanged;
        public event EventHandler DataSetAttributesChanged;

        public abstract void Clear();
        public abstract void ClearCollectedSamples();
        public abstract void FillBufferWithSampleRange(int dataItemId, int startSampleNumber, int endSampleNumber, double[] buffer, int bufferOffset);
        public abstract List<string> GetNonGraphingPids();
        public abstract double GetSampleValue(int dataItemId, int sampleNumber);
        public abstract string GetSampleText(int dataItemId, int sampleNumber);
        public abstract SampleType GetSampleType(int dataItemId);
        public abstract int GetStringValueCount(int dataItemId);
        public abstract string GetStringValue(int dataItemId, int sampleValue);
        public abstract string GetDataItemName(int dataItemId);
        public abstract int GetDecimalPlaces(int dataItemId);
        public abstract bool IsDataItemCollectionRequired(int dataItemId);
        public abstract string[] GetListOfOptions(int dataItemId);
        public abstract int DataItemCount { get; }
        public abstract ReadOnlyCollection<int> DataItemIds { get; }
        public abstract int SampleCount { get; }
        public abstract DisplayDataType DataType { get; }
        public abstract void StopReadingData();
        public abstract void PauseReadingData();
        public abstract void ResumeReadingData();

        /// <summary>
        /// Units text of a data item; sources that put the units into the sample text return empty.
        /// </summary>
        public virtual string GetDataItemUnits(int dataItemId)
        {
            return string.Empty;
        }

        /// <summary>
        /// A named attribute of the whole data set, such as "Title"; null when it is not set.
        /// </summary>
        public virtual string GetDataSetAttribute(string attributeName)
        {
            return null;
        }

        protected virtual void OnDataSetAttributesChanged()
        {
            if (DataSetAttributesChanged != null)
            {
                DataSetAttributesChanged(this, EventArgs.Empty);
            }
        }
    }
}
