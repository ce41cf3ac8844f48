/*
 * Binds one data item, by id, of a DisplayData to the graph interface, forwarding its name, sample
 * count and sample ranges with that id filled in. Each time the data's sample count changes, the Y
 * autoscale bounds are recomputed over every held sample, PropertyChanged is raised for a bound
 * that moved, and then DataChanged is raised. Annotation and axis labels combine the display
 * system's current sample number with the item's sample type, units and decimal places.
 */
using System;
using System.ComponentModel;
using DortaTro.Interfaces.ScannerDisplay.DataDisplay;

namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Presents one data item of a DisplayData to a graph.
    /// </summary>
    public partial class GraphDataSourceAdaptor : IGraphDataSource, INotifyPropertyChanged
    {
        public event EventHandler DataChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Supplies the current sample number that Annotation reports on.
        /// </summary>
        private DataDisplaySystem m_displaySystem;
        private DisplayData m_dataItemsData;
        private int m_dataItemId;
        private double m_minimumValue;
        private double m_maximumValue;

        public GraphDataSourceAdaptor(DataDisplaySystem displaySystem, DisplayData dataItemsData, int dataItemId)
        {
            m_displaySystem = displaySystem;
            m_dataItemsData = dataItemsData;
            m_dataItemId = dataItemId;
            // Bounds are set before subscribing, so a graph made before any sample arrives already
            // has a range to draw with.
            ResetMinMaxForAutoScaling();

            m_dataItemsData.SampleCountChanged += new EventHandler(m_dataItemsData_SampleCountChanged);
        }

        void m_dataItemsData_SampleCountChanged(object sender, EventArgs e)
        {
            // An adaptor left over from an earlier data set may name an item no longer held.
            if (IsValidDataSource)
            {
                ResetMinMaxForAutoScaling();
            }
            // DataChanged is raised whether or not the bounds were recomputed.
            OnDataChanged();
        }

        protected virtual void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        protected virtual void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets the minimum and maximum to those of all samples held; string-valued items span
        /// their list of options.
        /// </summary>
        public void ResetMinMaxForAutoScaling()
        {
            // Starting from opposite extremes lets the first non-NaN sample set both bounds; if
            // none comes, minimum stays above maximum and the fallback below applies.
            double minimum = double.MaxValue;
            double maximum = double.MinValue;
            int sampleCount = m_dataItemsData.SampleCount;
            if (sampleCount > 0)
            {
                double[] buffer = new double[sampleCount];
                // Fetches samples 0 to sampleCount - 1 inclusive, which fills the buffer exactly;
                // NaN entries count as missing and are skipped. Example: samples 3, NaN, 7 give
                // bounds 3 and 7.
                m_dataItemsData.FillBufferWithSampleRange(m_dataItemId, 0, sampleCount - 1, buffer, 0);
                foreach (double value in buffer)
                {
                    if (!double.IsNaN(value))
                    {
                        minimum = Math.Min(minimum, value);
                        maximum = Math.Max(maximum, value);
                    }
                }
            }

            // A string item's values index its options, so the range is widened to span 0 up to
            // the last option index. Example: three options and no samples give 0 and 2.
            if (m_dataItemsData.GetSampleType(m_dataItemId) == SampleType.String)
            {
                minimum = Math.Min(minimum, 0);
                maximum = Math.Max(maximum, m_dataItemsData.GetStringValueCount(m_dataItemId) - 1);
            }

            // Reached when a numeric item has no usable samples, or a string item has no options
            // (0 and -1), giving the default 0 to 100.
            if (minimum > maximum)
            {
                minimum = 0;
                maximum = 100;
            }
            MinimumValue = minimum;
            MaximumValue = maximum;
        }

        public bool IsValidDataSource
        {
            // False once the data holds a set of items that lacks this id.
            get { return m_dataItemsData.DataItemIds.Contains(m_dataItemId); }
        }

        public string DataSourceName
        {
            get { return m_dataItemsData.GetDataItemName(m_dataItemId); }
        }

        public double MinimumValue
        {
            get { return m_minimumValue; }
            set
            {
                // PropertyChanged is raised only when the value differs, so recomputing the same
                // bounds after each new sample raises nothing.
                if (m_minimumValue != value)
                {
                    m_minimumValue = value;
                    FirePropertyChanged("MinimumValue");
                }
            }
        }

        public double MaximumValue
        {
            get { return m_maximumValue; }
            set
            {
                if (m_maximumValue != value)
                {
                    m_maximumValue = value;
                    FirePropertyChanged("MaximumValue");
                }
            }
        }

        public int SampleCount
        {
            get { return m_dataItemsData.SampleCount; }
        }

        /// <summary>
        /// The item's name with its value at the current sample, such as "Engine RPM: 750 rpm".
        /// </summary>
        public virtual string Annotation
        {
            get
            {
                string text = m_dataItemsData.GetSampleText(m_dataItemId, m_displaySystem.CurrentSampleNumber);
                string units = m_dataItemsData.GetDataItemUnits(m_dataItemId);
                // Units are appended only to non-empty numeric text; empty text leaves just the
                // name and a colon.
                if (text.Length > 0 && !string.IsNullOrEmpty(units) && m_dataItemsData.GetSampleType(m_dataItemId) == SampleType.Numeric)
                {
                    text += " " + units;
                }
                return DataSourceName + ": " + text;
            }
        }

        public int DataSourceId
        {
            get { return m_dataItemId; }
        }

        /// <summary>
        /// The option text at whole values of a string-valued item, otherwise the number rounded to
        /// the item's decimal places.
        /// </summary>
        public string GetFormattedAxisValue(double numericValue)
        {
            if (m_dataItemsData.GetSampleType(m_dataItemId) == SampleType.String)
            {
                // Only whole values map to an option index, so ticks falling between options stay
                // unlabelled; the cast to int gives that index.
                if (numericValue == Math.Floor(numericValue))
                {
                    return m_dataItemsData.GetStringValue(m_dataItemId, (int)numericValue);
                }
                return string.Empty;
            }
            // An emptied buffer has no sample to take the decimal places from.
            int decimalPlaces = m_dataItemsData.SampleCount > 0 ? m_dataItemsData.GetDecimalPlaces(m_dataItemId) : 0;
            // At least one decimal place is kept. Example: with 0 decimal places, 12.345 becomes
            // 12.3, while 12.0 prints as 12 because the rounded double carries no trailing zero.
            return Math.Round(numericValue, Math.Max(decimalPlaces, 1)).ToString();
        }

        public void FillBufferWithSampleRange(int startSampleNumber, int endSampleNumber, double[] buffer, int bufferOffset)
        {
            // The end sample number is inclusive, as in ResetMinMaxForAutoScaling, which fills
            // sampleCount values for samples 0 to sampleCount - 1.
            m_dataItemsData.FillBufferWithSampleRange(m_dataItemId, startSampleNumber, endSampleNumber, buffer, bufferOffset);
        }

        public override string ToString()
        {
            return DataSourceName;
        }
    }
}
