using System.Drawing;
using System.Windows.Forms;

namespace BradaVio.ScannerApp.DataDisplay.Controls
{
    /// <summary>
    /// One row of a data list: the item's name, its value at the current sample and its units.
    /// </summary>
    public partial class DataListViewItem : ListViewItem
    {
        private DataDisplaySystem m_displaySystem;
        private int m_dataItemId;

        public DataListViewItem()
        {
            SubItems.Add(string.Empty);
            SubItems.Add(string.Empty);
        }

        public int DataItemId
        {
            get { return m_dataItemId; }
        }

        public virtual void Initialise(DataDisplaySystem displaySystem, int dataItemId)
        {
            m_displaySystem = displaySystem;
            m_dataItemId = dataItemId;
            Text = displaySystem.DataSource.GetDataItemName(dataItemId);
            SubItems[2].Text = displaySystem.DataSource.GetDataItemUnits(dataItemId);
            UpdateValue();
        }

        /// <summary>
        /// Alternate rows are shaded so long lists stay readable.
        /// </summary>
        public void SetItemIndex(int itemIndex)
        {
            BackColor = (itemIndex % 2 == 0) ? SystemColors.Window : Color.FromArgb(240, 240, 240);
        }

        public virtual void UpdateValue()
        {
            SubItems[1].Text = m_displaySystem.DataSource.GetSampleText(m_dataItemId, m_displaySystem.CurrentSampleNumber);
        }
    }
}
