/*
 * Edits the shared graph settings and one data item's Y scale on a modal form that works on
 * copies. Initialise reads the current colours into a local dictionary and fills the controls, and
 * the OK handler writes everything back to the display system in one pass. Initialise must run
 * before the form is shown, because selecting a graph runs a handler that uses the display system
 * it stores. Cancel applies nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.ScannerApp.DataDisplay.Graphing;

namespace BradaVio.ScannerApp.DataDisplay.Dialogs
{
    /// <summary>
    /// Edits the shared graph colours, grid and samples shown, and the Y scale of one graph.
    /// Nothing is applied until OK.
    /// </summary>
    public class PropertiesDialog : Form
    {
        private DataDisplaySystem m_displaySystem;
        /// <summary>
        /// Working copies of the shared colours; each colour button's Name is its key, which is how
        /// colorButton_Click finds its entry.
        /// </summary>
        private Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        private GroupBox m_colorsGroupBox;
        private CheckBox m_showGridCheckBox;
        private Label m_intervalLabel;
        private NumericUpDown m_intervalUpDown;
        private GroupBox m_graphGroupBox;
        private ComboBox m_graphComboBox;
        private CheckBox m_autoScaleCheckBox;
        private Label m_minimumLabel;
        private NumericUpDown m_minimumUpDown;
        private Label m_maximumLabel;
        private NumericUpDown m_maximumUpDown;
        private Button m_okButton;
        private Button m_cancelButton;

        /// <summary>
        /// int.MinValue for dataItemId opens on the first graph.
        /// </summary>
        public static DialogResult ShowPropertiesDialog(IWin32Window parentForm, DataDisplaySystem displaySystem, int dataItemId)
        {
            using (PropertiesDialog dialog = new PropertiesDialog())
            {
                dialog.Initialise(displaySystem, dataItemId);
                return dialog.ShowDialog(parentForm);
            }
        }

        public PropertiesDialog()
        {
            InitializeComponent();
            Icon = Properties.Resources.PropertyNutIcon;
        }

        public void Initialise(DataDisplaySystem displaySystem, int dataItemId)
        {
            m_displaySystem = displaySystem;
            SharedGraphProperties shared = displaySystem.SharedGraphProperties;

            // Rows sit 26 pixels apart from 20 and the group box grows to fit, e.g. four colours
            // end with y = 124 and a height of 128.
            int y = 20;
            foreach (string colorName in shared.ColorNames)
            {
                m_colors[colorName] = shared.GetColor(colorName);

                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(10, y + 4);
                label.Text = colorName + ":";
                Button button = new Button();
                button.Name = colorName;
                button.BackColor = m_colors[colorName];
                button.Location = new Point(150, y);
                button.Size = new Size(60, 21);
                button.Click += new EventHandler(colorButton_Click);
                m_colorsGroupBox.Controls.Add(label);
                m_colorsGroupBox.Controls.Add(button);
                y += 26;
            }
            m_colorsGroupBox.Height = y + 4;

            m_showGridCheckBox.Checked = shared.DisplayGrid;
            // NumericUpDown throws when Value is outside Minimum..Maximum, so the interval is
            // clamped to 5..1000000 first; a stored interval of 2 would show as 5 and be saved as
            // 5 on OK.
            m_intervalUpDown.Value = Math.Min(m_intervalUpDown.Maximum, Math.Max(m_intervalUpDown.Minimum, displaySystem.DataDisplayInterval));

            // Combo entries follow DataItemIds order, so a combo index matches an index into
            // DataItemIds.
            foreach (int id in displaySystem.DataSource.DataItemIds)
            {
                m_graphComboBox.Items.Add(displaySystem.GetDataSourceFor(id));
            }
            m_graphGroupBox.Enabled = m_graphComboBox.Items.Count > 0;
            if (m_graphComboBox.Items.Count > 0)
            {
                // IndexOf gives -1 for an id not in the list, such as int.MinValue, and Math.Max
                // turns that into 0. Setting SelectedIndex raises SelectedIndexChanged, which
                // loads that graph's scale into the controls.
                int index = displaySystem.DataSource.DataItemIds.IndexOf(dataItemId);
                m_graphComboBox.SelectedIndex = Math.Max(0, index);
            }
        }

        void colorButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = m_colors[button.Name];
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_colors[button.Name] = dialog.Color;
                    button.BackColor = dialog.Color;
                }
            }
        }

        void m_graphComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            GraphDataSourceAdaptor dataSource = (GraphDataSourceAdaptor)m_graphComboBox.SelectedItem;
            DataItemGraphProperties properties = m_displaySystem.GetGraphPropertiesFor(dataSource.DataSourceId);
            AxisRange range = properties.YAxisRange;
            m_autoScaleCheckBox.Checked = properties.YAxisAutoScale;
            // The bounds are clamped as doubles to the boxes' range of -1e9 to 1e9 before
            // conversion, so a range of 0 to 5e9 shows as 0 to 1000000000.
            m_minimumUpDown.Value = (decimal)Math.Min((double)m_minimumUpDown.Maximum, Math.Max((double)m_minimumUpDown.Minimum, range.Minimum));
            m_maximumUpDown.Value = (decimal)Math.Min((double)m_maximumUpDown.Maximum, Math.Max((double)m_maximumUpDown.Minimum, range.Maximum));
            UpdateScaleControls();
        }

        void m_autoScaleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateScaleControls();
        }

        private void UpdateScaleControls()
        {
            m_minimumUpDown.Enabled = m_maximumUpDown.Enabled = !m_autoScaleCheckBox.Checked;
        }

        void m_okButton_Click(object sender, EventArgs e)
        {
            // The check runs only when the range will be applied, that is, when a graph exists and
            // auto scale is off; equal bounds such as 2 and 2 are refused as well as reversed
            // ones.
            if (m_graphGroupBox.Enabled && !m_autoScaleCheckBox.Checked && m_minimumUpDown.Value >= m_maximumUpDown.Value)
            {
                UIBase.MessageBoxProvider.ShowMessageBox(this, "The minimum must be less than the maximum.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            SharedGraphProperties shared = m_displaySystem.SharedGraphProperties;
            foreach (KeyValuePair<string, Color> color in m_colors)
            {
                shared.SetColor(color.Key, color.Value);
            }
            shared.DisplayGrid = m_showGridCheckBox.Checked;
            // This setter recomputes the shared display range around the current sample, but only
            // when the value differs.
            m_displaySystem.DataDisplayInterval = (int)m_intervalUpDown.Value;

            if (m_graphGroupBox.Enabled)
            {
                GraphDataSourceAdaptor dataSource = (GraphDataSourceAdaptor)m_graphComboBox.SelectedItem;
                DataItemGraphProperties properties = m_displaySystem.GetGraphPropertiesFor(dataSource.DataSourceId);
                properties.YAxisAutoScale = m_autoScaleCheckBox.Checked;
                if (!m_autoScaleCheckBox.Checked)
                {
                    properties.YAxisRange = new AxisRange((double)m_minimumUpDown.Value, (double)m_maximumUpDown.Value);
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            m_colorsGroupBox = new GroupBox();
            m_showGridCheckBox = new CheckBox();
            m_intervalLabel = new Label();
            m_intervalUpDown = new NumericUpDown();
            m_graphGroupBox = new GroupBox();
            m_graphComboBox = new ComboBox();
            m_autoScaleCheckBox = new CheckBox();
            m_minimumLabel = new Label();
            m_minimumUpDown = new NumericUpDown();
            m_maximumLabel = new Label();
            m_maximumUpDown = new NumericUpDown();
            m_okButton = new Button();
            m_cancelButton = new Button();
            SuspendLayout();

            m_colorsGroupBox.Location = new Point(12, 12);
            m_colorsGroupBox.Size = new Size(225, 180);
            m_colorsGroupBox.Text = "Colours";

            m_showGridCheckBox.AutoSize = true;
            m_showGridCheckBox.Location = new Point(250, 20);
            m_showGridCheckBox.Name = "m_showGridCheckBox";
            m_showGridCheckBox.Text = "Show &grid";

            m_intervalLabel.AutoSize = true;
            m_intervalLabel.Location = new Point(250, 52);
            m_intervalLabel.Text = "&Samples shown:";
            m_intervalUpDown.Location = new Point(350, 50);
            m_intervalUpDown.Minimum = 5;
            m_intervalUpDown.Maximum = 1000000;
            m_intervalUpDown.Name = "m_intervalUpDown";
            m_intervalUpDown.Size = new Size(80, 20);

            m_graphGroupBox.Location = new Point(250, 80);
            m_graphGroupBox.Size = new Size(200, 135);
            m_graphGroupBox.Text = "Graph";
            m_graphComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            m_graphComboBox.Location = new Point(10, 20);
            m_graphComboBox.Name = "m_graphComboBox";
            m_graphComboBox.Size = new Size(180, 21);
            m_graphComboBox.SelectedIndexChanged += new EventHandler(m_graphComboBox_SelectedIndexChanged);
            m_autoScaleCheckBox.AutoSize = true;
            m_autoScaleCheckBox.Location = new Point(10, 50);
            m_autoScaleCheckBox.Name = "m_autoScaleCheckBox";
            m_autoScaleCheckBox.Text = "&Auto scale";
            m_autoScaleCheckBox.CheckedChanged += new EventHandler(m_autoScaleCheckBox_CheckedChanged);
            m_minimumLabel.AutoSize = true;
            m_minimumLabel.Location = new Point(10, 79);
            m_minimumLabel.Text = "M&inimum:";
            m_minimumUpDown.DecimalPlaces = 2;
            m_minimumUpDown.Location = new Point(90, 77);
            m_minimumUpDown.Minimum = -1000000000;
            m_minimumUpDown.Maximum = 1000000000;
            m_minimumUpDown.Name = "m_minimumUpDown";
            m_minimumUpDown.Size = new Size(100, 20);
            m_maximumLabel.AutoSize = true;
            m_maximumLabel.Location = new Point(10, 105);
            m_maximumLabel.Text = "Ma&ximum:";
            m_maximumUpDown.DecimalPlaces = 2;
            m_maximumUpDown.Location = new Point(90, 103);
            m_maximumUpDown.Minimum = -1000000000;
            m_maximumUpDown.Maximum = 1000000000;
            m_maximumUpDown.Name = "m_maximumUpDown";
            m_maximumUpDown.Size = new Size(100, 20);
            m_graphGroupBox.Controls.Add(m_graphComboBox);
            m_graphGroupBox.Controls.Add(m_autoScaleCheckBox);
            m_graphGroupBox.Controls.Add(m_minimumLabel);
            m_graphGroupBox.Controls.Add(m_minimumUpDown);
            m_graphGroupBox.Controls.Add(m_maximumLabel);
            m_graphGroupBox.Controls.Add(m_maximumUpDown);

            m_okButton.Location = new Point(294, 225);
            m_okButton.Name = "m_okButton";
            m_okButton.Size = new Size(75, 23);
            m_okButton.Text = "OK";
            m_okButton.Click += new EventHandler(m_okButton_Click);
            m_cancelButton.DialogResult = DialogResult.Cancel;
            m_cancelButton.Location = new Point(375, 225);
            m_cancelButton.Name = "m_cancelButton";
            m_cancelButton.Size = new Size(75, 23);
            m_cancelButton.Text = "Cancel";

            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            ClientSize = new Size(462, 260);
            Controls.Add(m_colorsGroupBox);
            Controls.Add(m_showGridCheckBox);
            Controls.Add(m_intervalLabel);
            Controls.Add(m_intervalUpDown);
            Controls.Add(m_graphGroupBox);
            Controls.Add(m_okButton);
            Controls.Add(m_cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PropertiesDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Properties";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
