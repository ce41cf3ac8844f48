/*
 * Shows a checklist of data items and, on OK, writes the ticks back into the CheckedDataItem
 * objects the caller passed, so results are read from the caller's own list rather than from the
 * dialog. Items marked as always retrieved are left out of the checklist, and their Checked values
 * are never touched. Cancel closes without changing any item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BradaVio.ScannerApp.DataDisplay.Dialogs
{
    /// <summary>
    /// Lets the user tick data items. Items that are always retrieved are not offered.
    /// </summary>
    public class ItemSelectionDialog : Form
    {
        private CheckedListBox m_checkedListBox;
        private Button m_okButton;
        private Button m_cancelButton;
        private Button m_allButton;
        private Button m_noneButton;
        private List<CheckedDataItem> m_items;
        /// <summary>
        /// Holds the shown items in checklist order, so list box row i maps to m_shownItems[i], not
        /// m_items[i]; e.g. with A always retrieved, then B and C, row 0 is B.
        /// </summary>
        private List<CheckedDataItem> m_shownItems = new List<CheckedDataItem>();
        private bool m_forceSelectAtLeastOne;

        public static DialogResult ShowItemSelectionDialog(IWin32Window parentForm, string dialogTitle,
            Icon dialogIcon, List<CheckedDataItem> items, bool forceSelectAtLeastOne)
        {
            // The using block disposes the form once ShowDialog returns, which is why results live
            // in the items.
            using (ItemSelectionDialog dialog = new ItemSelectionDialog(items, forceSelectAtLeastOne))
            {
                dialog.Text = dialogTitle;
                if (dialogIcon != null)
                {
                    dialog.Icon = dialogIcon;
                }
                return dialog.ShowDialog(parentForm);
            }
        }

        public ItemSelectionDialog(List<CheckedDataItem> items, bool forceSelectAtLeastOne)
        {
            InitializeComponent();
            m_items = items;
            m_forceSelectAtLeastOne = forceSelectAtLeastOne;

            foreach (CheckedDataItem item in m_items)
            {
                if (!item.AlwaysRetrieved)
                {
                    m_shownItems.Add(item);
                    m_checkedListBox.Items.Add(item.Text, item.Checked);
                }
            }
        }

        private void InitializeComponent()
        {
            m_checkedListBox = new CheckedListBox();
            m_okButton = new Button();
            m_cancelButton = new Button();
            m_allButton = new Button();
            m_noneButton = new Button();
            SuspendLayout();

            m_checkedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_checkedListBox.CheckOnClick = true;
            m_checkedListBox.IntegralHeight = false;
            m_checkedListBox.Location = new Point(12, 12);
            m_checkedListBox.Name = "m_checkedListBox";
            m_checkedListBox.Size = new Size(270, 300);

            m_allButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_allButton.Location = new Point(12, 320);
            m_allButton.Name = "m_allButton";
            m_allButton.Size = new Size(60, 23);
            m_allButton.Text = "&All";
            m_allButton.Click += new EventHandler(m_allButton_Click);

            m_noneButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_noneButton.Location = new Point(78, 320);
            m_noneButton.Name = "m_noneButton";
            m_noneButton.Size = new Size(60, 23);
            m_noneButton.Text = "&None";
            m_noneButton.Click += new EventHandler(m_noneButton_Click);

            m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_okButton.Location = new Point(146, 320);
            m_okButton.Name = "m_okButton";
            m_okButton.Size = new Size(65, 23);
            m_okButton.Text = "OK";
            m_okButton.Click += new EventHandler(m_okButton_Click);

            m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_cancelButton.DialogResult = DialogResult.Cancel;
            m_cancelButton.Location = new Point(217, 320);
            m_cancelButton.Name = "m_cancelButton";
            m_cancelButton.Size = new Size(65, 23);
            m_cancelButton.Text = "Cancel";

            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            ClientSize = new Size(294, 355);
            Controls.Add(m_checkedListBox);
            Controls.Add(m_allButton);
            Controls.Add(m_noneButton);
            Controls.Add(m_okButton);
            Controls.Add(m_cancelButton);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ItemSelectionDialog";
            ResumeLayout(false);
        }

        void m_allButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_checkedListBox.Items.Count; i++)
                m_checkedListBox.SetItemChecked(i, true);
        }

        void m_noneButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_checkedListBox.Items.Count; i++)
                m_checkedListBox.SetItemChecked(i, false);
        }

        /// <summary>
        /// Writes the ticks back into the items given; refused while nothing is ticked if at
        /// least one item must be chosen.
        /// </summary>
        void m_okButton_Click(object sender, EventArgs e)
        {
            // CheckedIndices counts only shown rows, so an always-retrieved item does not satisfy
            // the rule; returning keeps the dialog open with every item unchanged.
            if (m_forceSelectAtLeastOne && m_checkedListBox.CheckedIndices.Count == 0)
            {
                UIBase.MessageBoxProvider.ShowMessageBox(this, "At least one item must be selected.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            for (int i = 0; i < m_shownItems.Count; i++)
            {
                m_shownItems[i].Checked = m_checkedListBox.GetItemChecked(i);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
