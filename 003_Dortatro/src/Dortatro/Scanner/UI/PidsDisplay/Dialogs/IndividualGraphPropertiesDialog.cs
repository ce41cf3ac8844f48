/*
 * Edits the graph settings of one data item in a PidsDataDisplaySystem: auto scaling, the Y-axis
 * range and the trigger flag. Initialise must run before SetDataSourceId because it stores the
 * display system and fills the combo box. Picking another combo entry reloads the controls through
 * SetDataSourceId. Accept validates the input, writes it to the selected item's graph properties
 * and data source adaptor, and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using DortaTro.Scanner.Properties;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.UI.PidsDisplay.Dialogs.NumericEntryControl;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    internal partial class IndividualGraphPropertiesDialog : Form
    {
        private PidsDataDisplaySystem displaySystem;
        private int currentDataSourceId;
        /// <summary>
        /// Holds -1 until the first SetDataSourceId call records the item the dialog was opened
        /// for. Accept resets it to -1.
        /// </summary>
        private int initialDataSourceId = -1;

		public IndividualGraphPropertiesDialog()
		{
			InitializeComponent();
			this.Font = FontProvider.Font;
		}

        public int CurrentDataSourceId
        {
            get { return currentDataSourceId; }
        }

		public void Initialise(PidsDataDisplaySystem displaySystem)
		{
			this.displaySystem = displaySystem;

			m_dataItemListComboBox.Items.Clear();
			List<ComboBoxDataItem> dataItems = new List<ComboBoxDataItem>();
			foreach (int dataItemId in this.displaySystem.DataSource.DataItemIds)
			{
				ComboBoxDataItem comboBoxDataItem = new ComboBoxDataItem(dataItemId, this.displaySystem.DataSource.GetDataItemName(dataItemId));
				dataItems.Add(comboBoxDataItem);
			}
			// DataSource is bound before ValueMember is set. Selection events raised in between
			// return the item object itself as SelectedValue, which the handler at 750 skips.
			m_dataItemListComboBox.DataSource = dataItems;
			m_dataItemListComboBox.DisplayMember = "DataItemName";
			m_dataItemListComboBox.ValueMember = "DataItemId";

			PositionButtons();
		}

		private void PositionButtons()
		{
			// Centres the two buttons with a 20-pixel gap. For example, with Width 460: halfway is
			// 230, accept goes to 230 - 10 - 100 = 120, and cancel goes to 240.
			int halfway = Width / 2;
			m_acceptButton.Location = new System.Drawing.Point(halfway - 10 - m_acceptButton.Width, m_acceptButton.Location.Y);
			m_cancelButton.Location = new System.Drawing.Point(halfway + 10, m_cancelButton.Location.Y);
		}

        public void SetDataSourceId(int dataSourceId)
        {
            m_dataItemListComboBox.SelectedValue = dataSourceId;
            currentDataSourceId = dataSourceId;
            // Only the first id after construction or after an accept is kept, so later combo
            // changes do not overwrite it.
            if (initialDataSourceId == -1)
            {
                initialDataSourceId = dataSourceId;
            }
            DataItemGraphProperties graphProperties = displaySystem.GetGraphPropertiesFor(dataSourceId);
            m_autoScaleCheckBox.Checked = graphProperties.YAxisAutoScale;
            m_minNumericEntryControl.Value = graphProperties.YAxisRange.Minimum;
            m_maxNumericEntryControl.Value = graphProperties.YAxisRange.Maximum;
            PidsGraphDataSourceAdaptor graphDataSource = displaySystem.GetDataSourceFor(dataSourceId);
            m_triggerOnCheckBox.Checked = graphDataSource.IsTriggerActive;
        }        

		private void AcceptButtonOnClick(object sender, EventArgs e)
		{
			try
			{
				// Equal minimum and maximum are also rejected. The check runs even when auto scale
				// is checked.
				if (m_minNumericEntryControl.Value >= m_maxNumericEntryControl.Value)
				{
					MessageBoxProvider.ShowMessageBox(Resources.MinimumScaleSettingShouldBeLessThanMaximumScaleSetting, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}

			catch (FormatException)
			{
				MessageBoxProvider.ShowMessageBox(Resources.OnlyNumericCharactersCanBeEnteredInTheMinimumAndMaximumScaleSettings, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

            int selectedDataItemId = -1;
            try
            {
                // A null SelectedValue fails on the unboxing cast with a NullReferenceException,
                // which is reported as no graph being selected.
                selectedDataItemId = (int)m_dataItemListComboBox.SelectedValue;
            }
            catch (NullReferenceException)
            {
                MessageBoxProvider.ShowMessageBox(Resources.AValidGraphNameMustBeSelectedFromTheDropdownList, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

			PidsGraphDataSourceAdaptor graphDataSource = displaySystem.GetDataSourceFor(selectedDataItemId);
			graphDataSource.IsTriggerActive = m_triggerOnCheckBox.Checked;
            DataItemGraphProperties graphProperties = displaySystem.GetGraphPropertiesFor(selectedDataItemId);
			graphProperties.YAxisAutoScale = m_autoScaleCheckBox.Checked;

			// With auto scaling on, the adaptor's minimum and maximum are reset first and the new
			// range is taken from them. The entered numbers are ignored in that case.
			if (graphProperties.YAxisAutoScale)
			{
				graphDataSource.ResetMinMaxForAutoScaling();
				graphProperties.YAxisRange = new AxisRange(graphDataSource.MinimumValue, graphDataSource.MaximumValue);
			}
			else
			{
				graphProperties.YAxisRange = new AxisRange(m_minNumericEntryControl.Value, m_maxNumericEntryControl.Value);
			}
            // If the selection moved away from the item the dialog was opened for, the two ids are
            // swapped in the display system's DataListFilter.
            if (initialDataSourceId != currentDataSourceId)
            {
                displaySystem.DataListFilter.Swap(initialDataSourceId, currentDataSourceId);
            }
			DialogResult = DialogResult.OK;
            initialDataSourceId = -1;
			Close();
		}

        private void OnDataItemListSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_dataItemListComboBox.SelectedValue is ComboBoxDataItem)
            {
                return;
            }
            SetDataSourceId((int)m_dataItemListComboBox.SelectedValue);
        }

        private void AutoScaleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The min and max fields are disabled while auto scaling is on, matching how the
            // accept handler ignores them.
            m_scalingGroupBox.Enabled = !m_autoScaleCheckBox.Checked;
        }
	}
}
