/*
 * Lays out one or more DataTextList child controls side by side, so that a filtered set of data
 * items shows as several fixed-height columns or as one scrolling list. Initialise must be called
 * first: it stores the display system and its data source, subscribes to view-mode and sort-order
 * changes, and measures the row height. A sort-order change rebuilds the shared item list through
 * the CreateDataListViewItem factory. Changes of font, size, visibility or view mode run
 * RearrangeDataItems, which skips the work when the layout inputs match the last pass and
 * otherwise resizes the set of lists and gives each a consecutive slice of the items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BradaVio.ScannerApp.DataDisplay.Controls
{
    public partial class DataTextMultiList : UserControl
    {
        private const int MARGIN = 5;
        /// <summary>
        /// Lower bound on each list's width; when lists this wide don't fit, the control scrolls
        /// horizontally instead of shrinking them.
        /// </summary>
        private const int MINIMUM_LIST_WIDTH = 160;

        // Uses a Delegate as we may need to create a DataListViewItem descendant (i.e.
        // a subclass of DataListViewItem) in which to store specialised data.
        public CreateDataListViewItemHandler CreateDataListViewItem = null;
        public delegate DataListViewItem CreateDataListViewItemHandler();

        /// <summary>
        /// Row height in pixels, replaced by CalculateItemHeight during Initialise.
        /// </summary>
        private int m_itemHeight = 10;
        /// <summary>
        /// Items in the order given by the data list filter, rebuilt on each sort change; every
        /// child list shows a slice of this one list.
        /// </summary>
        private List<DataListViewItem> m_items = new List<DataListViewItem>();
        private DataDisplaySystem m_displaySystem = null;
        private DisplayData m_dataSource = null;
        /// <summary>
        /// The m_previous fields hold the inputs of the last layout so ListNeedToBeReDrawn can skip
        /// unchanged passes; the starting value of -1 makes the first pass differ.
        /// </summary>
        private int m_previousMaxItems = -1;
        private int m_previousListsRequired = -1;
        private int m_previousItemCount = -1;
        /// <summary>
        /// Static, so every instance shares one value: after one control with a different Name is
        /// arranged, the next pass of another control sees a change.
        /// </summary>
        private static string m_previousShownTab = "";
        private DataViewMode m_previousViewMode = DataViewMode.GraphsAndList;
        private int m_previousWidth = -1;
        /// <summary>
        /// Set when the item order has been rebuilt, forcing RearrangeDataItems past its
        /// unchanged-layout check even when counts and sizes are the same.
        /// </summary>
        private bool m_sortingOrderChanged = false;

        public DataTextMultiList()
        {
            this.InitializeComponent();

            // And in case some code later decides using a DataTextMultiList is enough, 
            // we will create these delegates too, and in this case use CreateSimpleDataListViewItem()...
            this.CreateDataListViewItem = new CreateDataListViewItemHandler(CreateSimpleDataListViewItem);
        }

        private DataListViewItem CreateSimpleDataListViewItem()
        {
            return new DataListViewItem();
        }

        /// <summary>
        /// Must run before any layout takes place, because RearrangeDataItems returns at once while
        /// the data source is null.
        /// </summary>
        public void Initialise(DataDisplaySystem displaySystem)
        {
            m_displaySystem = displaySystem;
            m_dataSource = displaySystem.DataSource;
            m_displaySystem.PropertyChanged += new PropertyChangedEventHandler(m_displaySystem_PropertyChanged);
            displaySystem.DataListFilter.SortingDataChanged += new EventHandler(SortOrder_SortingDataChanged);

            this.CalculateItemHeight();
        }

        void m_displaySystem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "DataViewMode" :
                    this.RearrangeDataItems();
                    break;
            }
        }

        private void CalculateItemHeight()
        {
            Graphics graph = Graphics.FromHwnd(this.Handle);
            // Row height is the measured height of one capital letter in the current font plus 2
            // pixels of padding.
            m_itemHeight = ((int)graph.MeasureString("M", this.Font).Height) + 2;
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTextList changedList = sender as DataTextList;

            // Clears the selections on all the other lists
            foreach (DataTextList dtl in this.Controls)
            {
                // Only a list that now has a selection clears the others, so deselecting in one
                // list leaves the rest untouched.
                if (dtl != changedList && changedList.SelectedIndices.Count != 0)
                {
                    dtl.SelectedIndices.Clear();
                }
            }
        }


        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.RearrangeDataItems();
        }

        void SortOrder_SortingDataChanged(object sender, EventArgs e)
        {
            // Rebuilds the items from scratch in filter order; each item's index is its position,
            // so the slices taken later line up with these numbers.
            m_items.Clear();
            int itemIndex = 0;
            DataListViewItem item;
            foreach (int i in m_displaySystem.DataListFilter)
            {
                item = this.CreateDataListViewItem();
                item.Initialise(this.m_displaySystem, i);
                m_items.Add(item);
                item.SetItemIndex(itemIndex++);
            }

            m_sortingOrderChanged = true;
            this.RearrangeDataItems();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            this.RearrangeDataItems();
        }

        private bool ListNeedToBeReDrawn(int numberOfLists, int maxItemsPerList, 
            DataViewMode viewMode, string tabName)
        {
            if (m_previousItemCount != m_dataSource.DataItemCount) return true;
            if (m_previousListsRequired != numberOfLists) return true;
            if (m_previousMaxItems != maxItemsPerList) return true;
            if (m_previousViewMode != viewMode) return true;
            if (m_previousShownTab != tabName) return true;
            if (m_previousWidth != this.Width) return true;
            return m_sortingOrderChanged;
        }

        private void RearrangeDataItems()
        {
            if (!this.Visible || m_dataSource == null) return;

            // Keeps 40 pixels of the control's height out of the list area, but never less than
            // one row, so maxItemsPerList below is at least 1.
            int listAreaHeight = Math.Max(m_itemHeight, this.Height - 40);

            int maxItemsPerList, listsRequired;
            if (m_displaySystem.DataViewMode == DataViewMode.GraphsAndList)
            {
                maxItemsPerList = m_dataSource.DataItemCount;
                listsRequired = 1;
            }
            else
            {
                maxItemsPerList = listAreaHeight / m_itemHeight;
                // Ceiling division: a 215-pixel control with 15-pixel rows has a 175-pixel area,
                // giving 11 rows, and 30 items need (30 + 10) / 11 = 3 lists.
                listsRequired = (m_dataSource.DataItemCount + (maxItemsPerList - 1)) / maxItemsPerList;
                listsRequired = Math.Max(1, listsRequired);
            }


            // Early exit if we're not really going to change anything...
            if (!this.ListNeedToBeReDrawn(listsRequired, 
                maxItemsPerList, m_displaySystem.DataViewMode, this.Name))
            {
                m_sortingOrderChanged = false;
                return;
            }


            // Records this pass's inputs before rebuilding, so a later call with the same inputs
            // exits early.
            m_previousItemCount = m_dataSource.DataItemCount;
            m_previousListsRequired = listsRequired;
            m_previousMaxItems = maxItemsPerList;
            m_previousViewMode = m_displaySystem.DataViewMode;
            m_previousShownTab = this.Name;
            m_previousWidth = this.Width;

            this.CreateLists(listsRequired);


            // Now rearrange the items in the child lists...
            int firstItemIndex = 0;
            foreach (DataTextList dtl in this.Controls)
            {
                // Every list is emptied before any is refilled, so no list still holds items from
                // the old layout when the slices are handed out.
                dtl.Items.Clear();
                dtl.Scrollable = m_displaySystem.DataViewMode == DataViewMode.GraphsAndList;
            }

            foreach (DataTextList dtl in this.Controls)
            {
                // List k gets up to maxItemsPerList items starting at k times maxItemsPerList;
                // with 11 per list, the third list starts at item 22.
                dtl.SetDataListViewItems(m_items, firstItemIndex, maxItemsPerList);
                firstItemIndex += maxItemsPerList;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.RearrangeDataItems();
        }

        private void CreateLists(int listsRequired)
        {
            // RearrangeDataItems passes at least 1, because both of its branches guarantee it.
            if (listsRequired == 0)
                throw new ArgumentOutOfRangeException("listsRequired", "listsRequired parameter of CreateLists method must not be zero");

            try
            {
                // This is to help with the layout...
                this.AutoScroll = false;

                // Removes superfluous lists
                while (listsRequired < this.Controls.Count)
                {
                    // Always removes the list just past the last one needed, so surplus lists go
                    // from the end and the kept lists stay in place with their handlers.
                    DataTextList dtl = this.Controls[listsRequired] as DataTextList;
                    dtl.Items.Clear();
                    this.Controls.RemoveAt(listsRequired);
                }
                
                // Works out the size of each list
                int listWidth = Math.Max(MINIMUM_LIST_WIDTH, (this.Width - MARGIN) / listsRequired - MARGIN);
                // For listWidth above, a 500-pixel control gives 3 lists (495 / 3) - 5 = 160
                // pixels each; 4 lists would get 118 and are raised to the 160 minimum.
                int listHeight = this.Height - (2 * MARGIN);

                // Warning! BIG HACK coming up!
                // If we have more ListBoxes than will fit on the form, then we'll
                // be showing scroll-bars and the Height will be small (since it'll
                // include the scrollbar...
                if ((listWidth * listsRequired) > this.Width - MARGIN)
                {
                    // Four 160-pixel lists need 640 pixels, more than the 495 available, so the
                    // height leaves room for the horizontal scroll bar that then appears.
                    listHeight -= SystemInformation.HorizontalScrollBarHeight;
                }

                // Adds new lists
                for (int l = this.Controls.Count; l < listsRequired; ++l)
                {
                    DataTextList listView = new DataTextList();
                    listView.Initialise(m_displaySystem);
                    this.Controls.Add(listView);

                    listView.ColumnClick += new ColumnClickEventHandler(listView_ColumnClick);
                    listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
                }

                // Sets the positions of the lists
                int firstItemLocation = MARGIN;
                for (int l = 0; l < listsRequired; ++l)
                {
                    // Lists are placed left to right, MARGIN apart, with MARGIN at the top, all
                    // with the same width and height.
                    this.Controls[l].Location = new Point(firstItemLocation, MARGIN);
                    this.Controls[l].Size = new Size(listWidth, listHeight);
                    firstItemLocation += listWidth + MARGIN;
                }

                // AutoScroll is off while lists are moved and resized, then turned back on so the
                // control can scroll to lists beyond its width.
                this.AutoScroll = true;
            }
            catch (DivideByZeroException)
            {
            }
        }

        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Any column header click asks the filter to sort alphabetically; which column was
            // clicked makes no difference.
            m_displaySystem.DataListFilter.AlphabeticallySort();
        }
    }
}
