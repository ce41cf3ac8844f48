/*
 * Lets the user choose which entries of a CheckedDataItem collection are checked, and writes the
 * choice back to those same objects on save. The collection handed to the constructor is read when
 * the dialog is shown. Only entries not marked AlwaysRetrieved are listed, so list index i matches
 * the i-th such entry in the collection's enumeration order. ApplyChanges walks the collection in
 * that same order to copy check states back. Cancel leaves the collection untouched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    internal partial class CheckedDataItemListDialog : InterruptableModalDialog
	{
        /// <summary>
        /// Control point for our tooltips
        /// </summary>
        private Point mousePosition = new Point();

        /// <summary>
        /// ToolTip object for the checked list box
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// When true, saving is refused unless at least one item counts as selected.
        /// </summary>
        private bool forceSelectAtLeastOne;
        /// <summary>
        /// Shared with the caller; ApplyChanges sets Checked on these objects directly.
        /// </summary>
        private ICollection<CheckedDataItem> dataList;

        public CheckedDataItemListDialog(ICollection<CheckedDataItem> dataList, bool forceSelectAtLeastOne)
		{
			InitializeComponent();
			this.forceSelectAtLeastOne = forceSelectAtLeastOne;
			this.dataList = dataList;
		}

        protected override void OnShown(EventArgs e)
		{
			// Cleared first so each showing rebuilds the list from dataList instead of appending
			// to earlier entries.
			m_checkedListBox.Items.Clear();
			foreach (CheckedDataItem dataItem in dataList)
			{
                // Hidden entries make the list shorter than dataList. ApplyChanges depends on the
                // order staying the same.
                if (!dataItem.AlwaysRetrieved)
                {
                    m_checkedListBox.Items.Add(dataItem.Text, dataItem.Checked);
                }
			}

            m_checkedListBox.Font = XtFontProvider.Font;

			// The column width is measured over every entry in dataList, hidden ones included.
			SetColumnWidthToMaximumTextWidth();
			m_splitContainer.Panel2MinSize = m_saveButton.Height + m_saveButton.Margin.Vertical;
			// The button strip keeps one button height plus its margins, and the list gets the
			// rest. This runs after the Load handler, so it uses the clamped Height.
			m_splitContainer.SplitterDistance = Height - m_splitContainer.Panel2MinSize;
			
			base.OnShown(e);
		}

        /// <summary>
        /// Takes the widest rendered text in the list font, with a floor of 60 pixels, and adds the
        /// list's horizontal margin and the check box width. For example, with a widest text of
        /// 142.7 pixels truncated to 142, the default margin of 3 per side and a 13-pixel check,
        /// the column is 142 + 6 + 13 = 161.
        /// </summary>
        private void SetColumnWidthToMaximumTextWidth()
        {
            int maximumTextWidth = 60;
            Graphics graphics = Graphics.FromImage(new Bitmap(Width, Height));

            foreach (CheckedDataItem dataItem in dataList)
            {
                int itemWidth = (int)graphics.MeasureString(dataItem.Text, XtFontProvider.Font).Width;
                if (itemWidth > maximumTextWidth)
                {
                    maximumTextWidth = itemWidth;
                }
            }

            m_checkedListBox.ColumnWidth = maximumTextWidth + m_checkedListBox.Margin.Horizontal + SystemInformation.MenuCheckSize.Width;
        }

		private void SelectAllButton_Click(object sender, EventArgs e)
		{
			SetAll(CheckState.Checked);
		}

		private void DeselectAllButton_Click(object sender, EventArgs e)
		{
			SetAll(CheckState.Unchecked);
		}

        /// <summary>
        /// Only the shown items change; hidden entries are forced to checked later by ApplyChanges
        /// anyway. BeginUpdate and EndUpdate keep the list from repainting once per item.
        /// </summary>
        private void SetAll(CheckState state)
        {
            m_checkedListBox.BeginUpdate();
            for (int i = 0; i < m_checkedListBox.Items.Count; i++)
            {
                m_checkedListBox.SetItemCheckState(i, state);
            }
            m_checkedListBox.EndUpdate();
        }

		/// <summary>
		/// If validation fails the dialog stays open and DialogResult is left unchanged.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			if (ApplyChanges())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

        /// <summary>
        /// Returns false, leaving dataList unchanged, when the at-least-one rule fails. Otherwise
        /// it copies the states back and returns true. Only CheckState.Checked counts as checked.
        /// </summary>
        private bool ApplyChanges()
        {
            int itemIndex;

            if (forceSelectAtLeastOne)
            {
                bool selectAtLeastOne = false;
                // The "always get" items are not shown in the list and are always selected,
                // eg. the engine speed pid, so the list will be shorter than the actual pid list itself.
                if (dataList.Count > m_checkedListBox.Items.Count)
                {
                    // A hidden AlwaysRetrieved entry is always stored as checked, so its presence
                    // alone satisfies the rule.
                    selectAtLeastOne = true;
                }
                else
                {
                    for (itemIndex = 0; itemIndex < m_checkedListBox.Items.Count; itemIndex++)
                    {
                        if (m_checkedListBox.GetItemCheckState(itemIndex) == CheckState.Checked)
                        {
                            selectAtLeastOne = true;
                            break;
                        }
                    }
                }

                if (!selectAtLeastOne)
                {
                    MessageBoxProvider.ShowMessageBox(Resources.PleaseSelectAtLeastOneDataItem, Resources.NoDataItemSelected, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // For example, with dataList [A (always), B, C] and list [B, C]: A becomes true, B
            // takes index 0 and C takes index 1.
            itemIndex = 0;
            foreach (CheckedDataItem dataItem in dataList)
            {
                if (dataItem.AlwaysRetrieved)
                {
                    dataItem.Checked = true;
                }
                else
                {
                    dataItem.Checked = m_checkedListBox.GetItemCheckState(itemIndex) == CheckState.Checked;
                    ++itemIndex;
                }
            }

            return true;
        }

        /// <summary>
        /// This method decides whether to show a tooltip relative to the mouse position.
        /// </summary>
        private void ShowToolTip()
        {
            this.toolTip.Hide(this.m_checkedListBox);

            int index = this.m_checkedListBox.IndexFromPoint(this.mousePosition);
            int itemsPerColumn = this.m_checkedListBox.ClientRectangle.Height / this.m_checkedListBox.GetItemHeight(0);
            // If we are inside an item
            if (index != -1)
            {
                int x = index / itemsPerColumn * (this.m_checkedListBox.ColumnWidth + SystemInformation.MenuCheckSize.Width + this.m_checkedListBox.Margin.Horizontal);
                int y = index % itemsPerColumn * this.m_checkedListBox.GetItemHeight(0);
                this.toolTip.Show(m_checkedListBox.Items[index].ToString(), this.m_checkedListBox, x, y);
            }
        }

        private void CheckedDataItemList_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mousePosition != e.Location)
            {
                this.mousePosition = e.Location;
            }
        }

        /// <summary>
        /// Shrinks the form to fit the primary screen's working area. Larger forms are clipped to
        /// it; smaller ones are left as they are.
        /// </summary>
        private void CheckedDataItemListDialogOnLoad(object sender, EventArgs e)
        {
            if (Width > Screen.PrimaryScreen.WorkingArea.Width)
            {
                Width = Screen.PrimaryScreen.WorkingArea.Width;
            }
            if (Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                Height = Screen.PrimaryScreen.WorkingArea.Height;
            }
        }

        /// <summary>
        /// Acts only when the cursor lies outside the selected item's rectangle. Clicks inside an
        /// item are left to the list box's CheckOnClick setting. Any state other than Checked,
        /// including Indeterminate, becomes Checked.
        /// </summary>
        private void ToggleCheckBox()
        {
            if ((this.m_checkedListBox.SelectedIndex > -1))
            {
                System.Drawing.Rectangle itemRectangle = this.m_checkedListBox.GetItemRectangle(this.m_checkedListBox.SelectedIndex);
                // Despite its name, this variable holds the cursor position in the list box's
                // client coordinates.
                System.Drawing.Point screenCursorPosition = this.m_checkedListBox.PointToClient(System.Windows.Forms.Cursor.Position);
                if (((screenCursorPosition.X < itemRectangle.Left) || (screenCursorPosition.X > itemRectangle.Right)) || ((screenCursorPosition.Y < itemRectangle.Top) || (screenCursorPosition.Y > itemRectangle.Bottom)))
                {
                    int index = this.m_checkedListBox.SelectedIndex;
                    if (this.m_checkedListBox.GetItemCheckState(index).Equals(CheckState.Checked))
                    {
                        this.m_checkedListBox.SetItemCheckState(index, CheckState.Unchecked);
                    }
                    else
                    {
                        this.m_checkedListBox.SetItemCheckState(index, CheckState.Checked);
                    }
                }
            }
        }

        private void CheckedListBox_Click(object sender, EventArgs e)
        {
            ToggleCheckBox();
        }

        /// <summary>
        /// Double clicks go through the same toggle as single clicks.
        /// </summary>
        private void CheckedListBox_DoubleClick(object sender, EventArgs e)
        {
            ToggleCheckBox();
        }
    }
}
