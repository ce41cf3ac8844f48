/*
 * Holds whole-file data items keyed by id, each with its name, units, samples, optional option
 * texts and a decimal-place count worked out when it is added. A loader fills one instance through
 * AddDataItem, SetAttribute and CompleteLoading; the display's instance then copies that state in
 * AssignDataTo and raises the change events. Lookups by id go through the dictionary indexer, so
 * an id never added throws KeyNotFoundException, while a sample number outside an item gives NaN
 * or empty text. The reading controls do nothing, since all the data is already present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Data items loaded whole from a file. A loader fills one instance, and the display's own
    /// instance takes the loaded data over through AssignDataTo.
    /// </summary>
    public partial class StaticDisplayData : DisplayData
    {
        public override event EventHandler DataListItemsChanged;
        public override event EventHandler NonGraphingListItemsChanged;
        public override event EventHandler SampleCountChanged;

        private class DataItem
        {
            public string Name;
            public string Units;
            public double[] Values;
            public string[] StringValues;
            public int DecimalPlaces;
        }

        /// <summary>
        /// Ids in the order first added, which is the order DataItemIds reports; the dictionary
        /// alone would not keep that order.
        /// </summary>
        private List<int> m_dataItemIds = new List<int>();
        private Dictionary<int, DataItem> m_dataItems = new Dictionary<int, DataItem>();
        private Dictionary<string, string> m_attributes = new Dictionary<string, string>();
        /// <summary>
        /// Changed only by CompleteLoading, AssignDataTo, Clear and ClearCollectedSamples, never by
        /// AddDataItem.
        /// </summary>
        private int m_sampleCount;

        /// <summary>
        /// Adds a data item, or replaces the one with the same id. stringValues, when given, are
        /// the texts the integral sample values index.
        /// </summary>
        internal void AddDataItem(int dataItemId, string name, string units, double[] values, string[] stringValues)
        {
            DataItem item = new DataItem();
            item.Name = name;
            item.Units = units;
            item.Values = values;
            item.StringValues = stringValues;
            // Worked out from all the samples at once, so every sample of the item is formatted
            // with the same number of places.
            item.DecimalPlaces = CountDecimalPlaces(values);

            // A replaced id keeps its first place in the order.
            if (!m_dataItems.ContainsKey(dataItemId))
            {
                m_dataItemIds.Add(dataItemId);
            }
            m_dataItems[dataItemId] = item;
        }

        internal void SetAttribute(string attributeName, string value)
        {
            m_attributes[attributeName] = value;
        }

        /// <summary>
        /// The sample count is the length of the longest data item.
        /// </summary>
        internal void CompleteLoading()
        {
            // Items of differing lengths make the count the longest, e.g. 100 and 80 samples give
            // 100, and the shorter item reads NaN past its end. With no items the count is zero.
            m_sampleCount = 0;
            foreach (DataItem item in m_dataItems.Values)
            {
                m_sampleCount = Math.Max(m_sampleCount, item.Values.Length);
            }
        }

        private static int CountDecimalPlaces(double[] values)
        {
            int places = 0;
            foreach (double value in values)
            {
                // Round-trip text reads back as the same value, e.g. 12.345 becomes "12.345": the
                // point is at 2 and the length is 6, so 6 - 2 - 1 = 3 places.
                string text = value.ToString("R", CultureInfo.InvariantCulture);
                int point = text.IndexOf('.');
                // Exponent forms such as 1E-07 are skipped, and so are integral values, which have
                // no point; places are capped at 6, so 0.12345678 counts as 6.
                if (point >= 0 && text.IndexOf('E') < 0)
                {
                    places = Math.Max(places, Math.Min(6, text.Length - point - 1));
                }
            }
            return places;
        }

        /// <summary>
        /// Takes over every data item, attribute and sample of loadedData, then tells listeners
        /// that the list, the sample count and the attributes changed.
        /// </summary>
        public void AssignDataTo(StaticDisplayData loadedData)
        {
            // New lists and dictionaries, so later changes to loadedData's collections do not
            // reach this instance, but the DataItem objects are shared with it.
            m_dataItemIds = new List<int>(loadedData.m_dataItemIds);
            m_dataItems = new Dictionary<int, DataItem>(loadedData.m_dataItems);
            m_attributes = new Dictionary<string, string>(loadedData.m_attributes);
            m_sampleCount = loadedData.m_sampleCount;

            // Listeners hear of the new list first, then the sample count, then the attributes.
            OnDataListItemsChanged();
            OnSampleCountChanged();
            OnDataSetAttributesChanged();
        }

        protected virtual void OnDataListItemsChanged()
        {
            if (DataListItemsChanged != null)
            {
                DataListItemsChanged(this, EventArgs.Empty);
            }
        }

        protected virtual void OnSampleCountChanged()
        {
            if (SampleCountChanged != null)
            {
                SampleCountChanged(this, EventArgs.Empty);
            }
        }

        public override void Clear()
        {
            m_dataItemIds.Clear();
            m_dataItems.Clear();
            m_attributes.Clear();
            m_sampleCount = 0;

            OnDataListItemsChanged();
            OnSampleCountChanged();
            OnDataSetAttributesChanged();
        }

        public override void ClearCollectedSamples()
        {
            foreach (DataItem item in m_dataItems.Values)
            {
                // Items, names and option texts stay; only the samples go, and DecimalPlaces keeps
                // its old count.
                item.Values = new double[0];
            }
            m_sampleCount = 0;
            OnSampleCountChanged();
        }

        /// <summary>
        /// Copies the samples startSampleNumber to endSampleNumber inclusive. Samples a shorter
        /// item does not have are NaN.
        /// </summary>
        public override void FillBufferWithSampleRange(int dataItemId, int startSampleNumber, int endSampleNumber, double[] buffer, int bufferOffset)
        {
            double[] values = m_dataItems[dataItemId].Values;
            // Writes endSampleNumber - startSampleNumber + 1 values from bufferOffset on, so the
            // buffer needs that room; e.g. start -2 and end 1 over three samples gives NaN, NaN,
            // v0, v1.
            for (int sample = startSampleNumber; sample <= endSampleNumber; sample++)
            {
                buffer[bufferOffset++] = (sample >= 0 && sample < values.Length) ? values[sample] : double.NaN;
            }
        }

        public override List<string> GetNonGraphingPids()
        {
            return new List<string>();
        }

        public override double GetSampleValue(int dataItemId, int sampleNumber)
        {
            double[] values = m_dataItems[dataItemId].Values;
            if (sampleNumber < 0 || sampleNumber >= values.Length)
            {
                return double.NaN;
            }
            return values[sampleNumber];
        }

        /// <summary>
        /// The option text for string-valued samples, otherwise the number with the item's
        /// decimal places. Empty where the item has no such sample.
        /// </summary>
        public override string GetSampleText(int dataItemId, int sampleNumber)
        {
            double value = GetSampleValue(dataItemId, sampleNumber);
            if (double.IsNaN(value))
            {
                return string.Empty;
            }

            DataItem item = m_dataItems[dataItemId];
            // The option text is used only for a whole, non-negative value inside the list whose
            // text is not empty; e.g. 2.0 with texts Off, On, Auto gives Auto, while 1.5 or an
            // empty text falls back to the number.
            if (item.StringValues != null && value == Math.Floor(value) && value >= 0
                && value < item.StringValues.Length && item.StringValues[(int)value].Length > 0)
            {
                return item.StringValues[(int)value];
            }
            // F with the item's places, e.g. 3 places turns 7.5 into 7.500.
            return value.ToString("F" + item.DecimalPlaces);
        }

        public override SampleType GetSampleType(int dataItemId)
        {
            // Having option texts, even an empty array, is what makes an item string-typed.
            return m_dataItems[dataItemId].StringValues != null ? SampleType.String : SampleType.Numeric;
        }

        public override int GetStringValueCount(int dataItemId)
        {
            string[] options = m_dataItems[dataItemId].StringValues;
            return options == null ? 0 : options.Length;
        }

        public override string GetStringValue(int dataItemId, int sampleValue)
        {
            string[] options = m_dataItems[dataItemId].StringValues;
            if (options == null || sampleValue < 0 || sampleValue >= options.Length)
            {
                return string.Empty;
            }
            return options[sampleValue];
        }

        public override string GetDataItemName(int dataItemId)
        {
            return m_dataItems[dataItemId].Name;
        }

        public override string GetDataItemUnits(int dataItemId)
        {
            return m_dataItems[dataItemId].Units;
        }

        public override int GetDecimalPlaces(int dataItemId)
        {
            return m_dataItems[dataItemId].DecimalPlaces;
        }

        public override bool IsDataItemCollectionRequired(int dataItemId)
        {
            return false;
        }

        public override string[] GetListOfOptions(int dataItemId)
        {
            // Null for numeric items, where GetStringValueCount gives 0.
            return m_dataItems[dataItemId].StringValues;
        }

        public override string GetDataSetAttribute(string attributeName)
        {
            string value;
            // A missing name leaves value null, and null is returned.
            m_attributes.TryGetValue(attributeName, out value);
            return value;
        }

        public override int DataItemCount
        {
            get { return m_dataItemIds.Count; }
        }

        public override ReadOnlyCollection<int> DataItemIds
        {
            // Wraps the list held now; AssignDataTo swaps in a new list, so a wrapper taken
            // earlier keeps showing the old ids.
            get { return m_dataItemIds.AsReadOnly(); }
        }

        public override int SampleCount
        {
            get { return m_sampleCount; }
        }

        public override DisplayDataType DataType
        {
            get { return DisplayDataType.Static; }
        }

        /// <summary>
        /// A file is read whole, so there is nothing to stop, pause or resume.
        /// </summary>
        public override void StopReadingData()
        {
        }

        public override void PauseReadingData()
        {
        }

        public override void ResumeReadingData()
        {
        }
    }
}
