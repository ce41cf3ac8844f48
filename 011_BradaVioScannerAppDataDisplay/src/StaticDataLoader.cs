/*
 * Base for loaders that each fill one StaticDisplayData of their own: a subclass's Load adds items
 * and attributes through the protected helpers and then calls NotifyLoadingComplete, which sets
 * the sample count from the longest item; until then SampleCount stays zero.
 */
namespace BradaVio.ScannerApp.DataDisplay
{
    /// <summary>
    /// Base of the file loaders. A loader fills its DisplayData with PrepareDataItem and
    /// SetDataAttribute, then calls NotifyLoadingComplete.
    /// </summary>
    public abstract class StaticDataLoader
    {
        /// <summary>
        /// Kept for the loader's life, so a second Load adds to it, with equal ids replacing
        /// earlier items.
        /// </summary>
        private StaticDisplayData m_displayData = new StaticDisplayData();

        public StaticDisplayData DisplayData
        {
            get { return m_displayData; }
        }

        public abstract StaticDisplayData Load(string fileName);

        protected void SetDataAttribute(string attributeName, string value)
        {
            m_displayData.SetAttribute(attributeName, value);
        }

        protected void PrepareDataItem(int dataItemId, string name, string units, double[] values)
        {
            PrepareDataItem(dataItemId, name, units, values, null);
        }

        protected void PrepareDataItem(int dataItemId, string name, string units, double[] values, string[] stringValues)
        {
            m_displayData.AddDataItem(dataItemId, name, units, values, stringValues);
        }

        protected void NotifyLoadingComplete()
        {
            m_displayData.CompleteLoading();
        }
    }
}
