#region

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay;
using BradaVio.ScannerApp.DataDisplay.Graphing;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.Properties;

#endregion

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    /// <summary>
    /// This is the Graph properties dialog
    /// It shows the general graph properties that apply to several objects
    /// </summary>
    internal partial class SharedGraphPropertiesDialog : InterruptableModalDialog
    {
        #region Fields.

        /// <summary>
        /// Set only by Initialise, which must run before OK is pressed, because ApplyChanges reads
        /// it.
        /// </summary>
        private PidsDataDisplaySystem displaySystem;

        /// <summary>
        /// The chosen colours stay in these fields and reach the display system only when OK is
        /// pressed.
        /// </summary>
        private Color selectedBackgroundColor;

        private Color selectedPlotColor;

        /// <summary>
        /// The sweep value loaded from the display system, put back when non-numeric text is typed.
        /// </summary>
        private int originalSweepValue;

        #endregion

        #region Construction.

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedGraphPropertiesDialog"/> class.
        /// </summary>
        public SharedGraphPropertiesDialog()
        {
            InitializeComponent();

            Font = FontProvider.Font;
            Font = XtFontProvider.Font;
        }

        #endregion

        /// <summary>
        /// Sweeps the combo box on text changed.
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">Event arguments.</param>
        private void SweepComboBoxOnTextChanged(object sender, EventArgs e)
        {
            var isTextNumerical = true;
            // Convert.ToInt32 throws on empty, non-integer or out-of-range text, and the result is
            // used only as this test.
            try { var bannedInteger = Convert.ToInt32(m_sweepComboBox.Text); }
            catch (Exception) { isTextNumerical = false; }

            if (!isTextNumerical)
            {
                BradaVio.ScannerApp.DataDisplay.UIBase.MessageBoxProvider.ShowMessageBox(
                  Resources.SweepShouldBeNumericalOnly, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Setting Text raises TextChanged again, but the restored value is numeric, so the
                // check passes without a loop.
                m_sweepComboBox.Text = originalSweepValue.ToString();
                // Selecting all lets the next keystroke replace the restored value.
                m_sweepComboBox.SelectAll();
            }
        }

        #region Public methods.

        /// <summary>
        /// Initialise values for dialog controls.
        /// </summary>
        public void Initialise(PidsDataDisplaySystem displaySystem)
        {
            this.displaySystem = displaySystem;

            m_sweepComboBox.Text = ((int)this.displaySystem.SharedGraphProperties.DisplayRange.Interval).ToString();
            originalSweepValue = int.Parse(displaySystem.SharedGraphProperties.DisplayRange.Interval.ToString(CultureInfo.CurrentCulture));
            // This string must exactly match a list item for the combo to show it, and
            // ApplyChanges reads the count up to the first space.
            m_samplesAfterTriggerCombo.SelectedItem = this.displaySystem.SamplesToTakeAfterTrigger
              + Resources.SamplesString;

            selectedBackgroundColor = this.displaySystem.SharedGraphProperties.GetColor(GraphPropertiesOptions.GraphBackground);
            selectedPlotColor = this.displaySystem.SharedGraphProperties.GetColor(GraphPropertiesOptions.Plot);
            m_showGridCheckBox.Checked = this.displaySystem.SharedGraphProperties.DisplayGrid;

            // Position all buttons
            PositionButtons();
        }

        /// <summary>
        /// Position all buttons so that they are correctly spaced in regards to one another.
        /// </summary>
        private void PositionButtons()
        {
            // Centres the restore button and places OK and Cancel 20 px either side. For example,
            // a centre of 230 gives restore at 138, OK at 18 and Cancel at 343.
            int centerX = Width / 2;

            // Leaves 5 px above and below the buttons, so 28 + 10 = 38.
            buttonPanel.Height = m_btnOk.Height + 10;

            m_restoreDefaultValuesButton.Location = new Point(centerX - m_restoreDefaultValuesButton.Width / 2, 5);
            m_btnOk.Location = new Point(m_restoreDefaultValuesButton.Location.X - 20 - m_btnOk.Width, 5);
            m_btnCancel.Location = new Point(m_restoreDefaultValuesButton.Location.X +
                m_restoreDefaultValuesButton.Width + 20, 5);
        }

        #endregion

        #region Event handlers.

        /// <summary>
        /// Background color button click.
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnBackgroundColorButtonClick(object sender, EventArgs e)
        {
            // The colour dialog is shared by both buttons, so it is seeded with the current choice
            // each time.
            colorDialog.Color = selectedBackgroundColor;
            var result = colorDialog.ShowDialog();
            // On Cancel the dialog keeps the colour set before ShowDialog, so the selection is
            // unchanged.
            selectedBackgroundColor = colorDialog.Color;
        }

        /// <summary>
        /// Plot color button click.
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnPlotColorButtonClick(object sender, EventArgs e)
        {
            colorDialog.Color = selectedPlotColor;
            var result = colorDialog.ShowDialog();
            selectedPlotColor = colorDialog.Color;
        }

        /// <summary>
        /// Ok button has been selected.
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // OK has DialogResult.OK, so the form closes after this handler has applied the
            // values.
            ApplyChanges();
        }

        /// <summary>
        /// Applies the changes.
        /// </summary>
        private void ApplyChanges()
        {
            // Setting the display range also sets the sweep time
            int interval = int.Parse(m_sweepComboBox.Text);

            // The text-changed check keeps the sweep text an integer before it is parsed.
            displaySystem.DataDisplayInterval = interval;

            // Setting the number of samples to take after trigger.
            int spaceIndex = m_samplesAfterTriggerCombo.Text.IndexOf(' ');
            displaySystem.SamplesToTakeAfterTrigger = int.Parse(spaceIndex < 0 ? m_samplesAfterTriggerCombo.Text :
              m_samplesAfterTriggerCombo.Text.Substring(0, spaceIndex));

            // Set the background and plot color.
            displaySystem.SharedGraphProperties.SetColor(GraphPropertiesOptions.GraphBackground,
              selectedBackgroundColor);
            displaySystem.SharedGraphProperties.SetColor(GraphPropertiesOptions.Plot, selectedPlotColor);

            // Setting show grid option.
            displaySystem.SharedGraphProperties.DisplayGrid = m_showGridCheckBox.Checked;

            // Saved last, so every value above is included.
            displaySystem.SaveUserSettings();
        }

        private void RestoreDefaultValuesButtonOnClick(object sender, EventArgs e)
        {
            // Only the dialog's controls and fields are reset. Nothing is applied until OK.
            selectedBackgroundColor = Color.Black;
            selectedPlotColor = Color.Yellow;
            m_samplesAfterTriggerCombo.SelectedItem = Resources.ZeroSamples;
            m_sweepComboBox.Text = "500";
            m_showGridCheckBox.Checked = false;
        }

        #endregion
    }
}
