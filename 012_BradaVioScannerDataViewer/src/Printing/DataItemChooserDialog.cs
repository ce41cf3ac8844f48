/*
 * Lets the user tick which graphs to print, set graphs per page (1 to 5, starting at 2) and change
 * the print font. Initialise fills the list with one graph data source per data item and must run
 * before the dialog is shown. After OK, the caller reads SelectedItems and GraphsPerPage.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BradaVio.ScannerApp.DataDisplay;

#endregion

namespace BradaVio.ScannerDataViewer.Printing
{
    /// <summary>
    /// Dialog to allow user to choose items to print.
    /// </summary>
    public partial class DataItemChooserDialog : Form
    {
        #region Construction and Destruction

        /// <summary>
        /// Constructs a new DataItemChooserDialog.
        /// </summary>
        public DataItemChooserDialog()
        {
            InitializeComponent();
        }
        #endregion // Construction and Destruction

        #region Fields and Properties

        public void Initialise(DataDisplaySystem displaySystem)
        {
            foreach (int id in displaySystem.DataSource.DataItemIds)
                m_graphsListBox.Items.Add(displaySystem.GetDataSourceFor(id));
            DisplayFontName();
        }

        public System.Collections.ICollection SelectedItems
        {
            get
            {
                // Returns the list box's live checked-items collection, in list order, rather than
                // a copy.
                return m_graphsListBox.CheckedItems;
            }
        }

        public int GraphsPerPage
        {
            get
            {
                return (int)m_graphsPerPageUpDownControl.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside its 1 to 5
                // range, so callers must pass a value within it.
                m_graphsPerPageUpDownControl.Value = value;
            }
        }
        #endregion // Fields and Properties

        #region Event Handling

        void m_changeFontButton_Click(object sender, EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = Properties.Settings.Default.GraphPrintingFont;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The font is saved as soon as it is chosen, even if the dialog is later
                // cancelled.
                Properties.Settings.Default.GraphPrintingFont = dialog.Font;
                Properties.Settings.Default.Save();
                DisplayFontName();
            }
        }
        #endregion // Event Handling

        #region Helper Methods

        private void DisplayFontName()
        {
            // A bold 10-point font named X is shown as "X Bold 10pt".
            m_fontNameLabel.Text = Properties.Settings.Default.GraphPrintingFont.Name + ' '
                + Properties.Settings.Default.GraphPrintingFont.Style.ToString() + ' '
                + Properties.Settings.Default.GraphPrintingFont.SizeInPoints + "pt";
        }
        #endregion // Helper Methods
    }
}
