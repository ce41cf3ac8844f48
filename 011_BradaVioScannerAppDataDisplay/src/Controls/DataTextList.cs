/*
 * Shows a details-view list of DataListViewItem rows, each with name, value and units. After
 * Initialise subscribes to the display system, each change of CurrentSampleNumber refreshes every
 * row's value in one batch. SetDataListViewItems appends a window of prepared rows. Dispose
 * detaches the handler, so the display system stops calling into a disposed list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BradaVio.ScannerApp.DataDisplay.Controls
{
    /// <summary>
    /// A list of data items with their values at the current sample.
    /// </summary>
    public partial class DataTextList : ListView
    {
        private DataDisplaySystem m_displaySystem;

        public DataTextList()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            MultiSelect = false;
            HeaderStyle = ColumnHeaderStyle.Clickable;
            Columns.Add("Data Item", 150);
            Columns.Add("Value", 90, HorizontalAlignment.Right);
            Columns.Add("Units", 60);
        }

        public void Initialise(DataDisplaySystem displaySystem)
        {
            m_displaySystem = displaySystem;
            m_displaySystem.PropertyChanged += new PropertyChangedEventHandler(m_displaySystem_PropertyChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_displaySystem != null)
            {
                // A new delegate for the same target and method compares equal to the one added in
                // Initialise, so this removes it.
                m_displaySystem.PropertyChanged -= new PropertyChangedEventHandler(m_displaySystem_PropertyChanged);
            }
            base.Dispose(disposing);
        }

        void m_displaySystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentSampleNumber")
            {
                // BeginUpdate and EndUpdate hold off repainting, so the list redraws once rather
                // than once per row.
                BeginUpdate();
                // Every row must be a DataListViewItem; any other ListViewItem in Items would make
                // this cast throw InvalidCastException.
                foreach (DataListViewItem item in Items)
                {
                    item.UpdateValue();
                }
                EndUpdate();
            }
        }

        /// <summary>
        /// Shows up to maxItems of items, starting at firstItemIndex.
        /// </summary>
        public void SetDataListViewItems(List<DataListViewItem> items, int firstItemIndex, int maxItems)
        {
            BeginUpdate();
            // Rows are appended to those already shown. For example, with 10 items, firstItemIndex
            // 8 and maxItems 5, only indices 8 and 9 are added, because the loop also stops at
            // items.Count.
            for (int i = firstItemIndex; i < items.Count && i < firstItemIndex + maxItems; i++)
            {
                // The value is refreshed first because a row outside the list missed the
                // sample-change refreshes.
                items[i].UpdateValue();
                Items.Add(items[i]);
            }
            EndUpdate();
        }
    }
}
