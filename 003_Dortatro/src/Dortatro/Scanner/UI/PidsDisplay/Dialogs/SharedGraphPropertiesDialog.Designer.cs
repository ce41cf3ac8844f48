using System.Drawing;
using System.Windows.Forms;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    internal partial class SharedGraphPropertiesDialog
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxColours;
        private GroupBox groupBoxSettings;
        private ColorDialog colorDialog;
        private Button m_btnBgColour;
        private Button m_btnPlotColour;
        private Button m_btnOk;
        private Button m_btnCancel;
        private CheckBox m_showGridCheckBox;
        private Panel buttonPanel;
        private ComboBox m_samplesAfterTriggerCombo;
        private Label m_labelSamplesAfterTrigger;
        private ComboBox m_sweepComboBox;
        private Label m_sweepLabel;
        private GroupBox m_scalesGroupBox;
        private Label m_labelShowGrid;
        private Button m_restoreDefaultValuesButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxColours = new GroupBox();
            this.m_btnPlotColour = new Button();
            this.m_btnBgColour = new Button();
            this.groupBoxSettings = new GroupBox();
            this.m_labelShowGrid = new Label();
            this.m_showGridCheckBox = new CheckBox();
            this.m_samplesAfterTriggerCombo = new ComboBox();
            this.m_labelSamplesAfterTrigger = new Label();
            this.colorDialog = new ColorDialog();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.buttonPanel = new Panel();
            this.m_restoreDefaultValuesButton = new Button();
            this.m_sweepComboBox = new ComboBox();
            this.m_sweepLabel = new Label();
            this.m_scalesGroupBox = new GroupBox();
            this.groupBoxColours.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.m_scalesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxColours
            // 
            this.groupBoxColours.BackColor = Color.Transparent;
            this.groupBoxColours.Controls.Add(this.m_btnPlotColour);
            this.groupBoxColours.Controls.Add(this.m_btnBgColour);
            this.groupBoxColours.Location = new Point(95, 53);
            this.groupBoxColours.Name = "groupBoxColours";
            this.groupBoxColours.Size = new Size(264, 87);
            this.groupBoxColours.TabIndex = 1;
            this.groupBoxColours.TabStop = false;
            this.groupBoxColours.Text = Resources.Colors;
            // 
            // m_btnPlotColour
            // 
            this.m_btnPlotColour.Location = new Point(64, 51);
            this.m_btnPlotColour.Name = "m_btnPlotColour";
            this.m_btnPlotColour.Size = new Size(151, 23);
            this.m_btnPlotColour.TabIndex = 1;
            this.m_btnPlotColour.Text = Resources.EditPlotColor;
            this.m_btnPlotColour.UseVisualStyleBackColor = true;
            this.m_btnPlotColour.Click += new System.EventHandler(this.OnPlotColorButtonClick);
            // 
            // m_btnBgColour
            // 
            this.m_btnBgColour.Location = new Point(64, 19);
            this.m_btnBgColour.Name = "m_btnBgColour";
            this.m_btnBgColour.Size = new Size(151, 26);
            this.m_btnBgColour.TabIndex = 0;
            this.m_btnBgColour.Text = Resources.EditBackgroundColor;
            this.m_btnBgColour.UseVisualStyleBackColor = true;
            this.m_btnBgColour.Click += new System.EventHandler(this.OnBackgroundColorButtonClick);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.BackColor = Color.Transparent;
            this.groupBoxSettings.Controls.Add(this.m_labelShowGrid);
            this.groupBoxSettings.Controls.Add(this.m_showGridCheckBox);
            this.groupBoxSettings.Controls.Add(this.m_samplesAfterTriggerCombo);
            this.groupBoxSettings.Controls.Add(this.m_labelSamplesAfterTrigger);
            this.groupBoxSettings.Location = new Point(95, 146);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new Size(264, 68);
            this.groupBoxSettings.TabIndex = 2;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = Resources.Settings;
            // 
            // m_labelShowGrid
            // 
            this.m_labelShowGrid.AutoSize = true;
            this.m_labelShowGrid.Location = new Point(6, 20);
            this.m_labelShowGrid.Name = "m_labelShowGrid";
            this.m_labelShowGrid.Size = new Size(56, 13);
            this.m_labelShowGrid.TabIndex = 12;
            this.m_labelShowGrid.Text = Resources.ShowGrid;
            // 
            // m_showGridCheckBox
            // 
            this.m_showGridCheckBox.AutoSize = true;
            this.m_showGridCheckBox.Location = new Point(128, 19);
            this.m_showGridCheckBox.Name = "m_showGridCheckBox";
            this.m_showGridCheckBox.Size = new Size(15, 14);
            this.m_showGridCheckBox.TabIndex = 0;
            this.m_showGridCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_samplesAfterTriggerCombo
            // 
            this.m_samplesAfterTriggerCombo.FormattingEnabled = true;
            this.m_samplesAfterTriggerCombo.Items.AddRange(new object[] {
                Resources.ZeroSamples,
                Resources.FiveSamples,
                Resources.TenSamples,
                Resources.TwentySamples,
                Resources.FiftySamples,
                Resources.OneHundredSamples});
            this.m_samplesAfterTriggerCombo.Location = new Point(128, 39);
            this.m_samplesAfterTriggerCombo.Name = "m_samplesAfterTriggerCombo";
            this.m_samplesAfterTriggerCombo.Size = new Size(121, 21);
            this.m_samplesAfterTriggerCombo.TabIndex = 11;
            this.m_samplesAfterTriggerCombo.Text = Resources.TenSamples;
            // 
            // m_labelSamplesAfterTrigger
            // 
            this.m_labelSamplesAfterTrigger.AutoSize = true;
            this.m_labelSamplesAfterTrigger.Location = new Point(6, 42);
            this.m_labelSamplesAfterTrigger.Name = "m_labelSamplesAfterTrigger";
            this.m_labelSamplesAfterTrigger.Size = new Size(107, 13);
            this.m_labelSamplesAfterTrigger.TabIndex = 10;
            this.m_labelSamplesAfterTrigger.Text = Resources.SamplesAfterTrigger;
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_btnOk.AutoSize = true;
            this.m_btnOk.DialogResult = DialogResult.OK;
            this.m_btnOk.Image = Resources.ButtonOk16;
            this.m_btnOk.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_btnOk.Location = new Point(12, 5);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new Size(100, 28);
            this.m_btnOk.TabIndex = 6;
            this.m_btnOk.Text = Resources.AcceptButtonText;
            this.m_btnOk.TextAlign = ContentAlignment.MiddleRight;
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnCancel.AutoSize = true;
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Image = Resources.ButtonCancel16;
            this.m_btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_btnCancel.Location = new Point(330, 5);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size(100, 28);
            this.m_btnCancel.TabIndex = 7;
            this.m_btnCancel.Text = Resources.CancelButtonText;
            this.m_btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = SystemColors.ControlLight;
            this.buttonPanel.Controls.Add(this.m_restoreDefaultValuesButton);
            this.buttonPanel.Controls.Add(this.m_btnOk);
            this.buttonPanel.Controls.Add(this.m_btnCancel);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Location = new Point(0, 329);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new Size(454, 38);
            this.buttonPanel.TabIndex = 8;
            // 
            // m_restoreDefaultValuesButton
            // 
            this.m_restoreDefaultValuesButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_restoreDefaultValuesButton.AutoSize = true;
            this.m_restoreDefaultValuesButton.Image = Resources.StartOver_red;
            this.m_restoreDefaultValuesButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_restoreDefaultValuesButton.Location = new Point(130, 5);
            this.m_restoreDefaultValuesButton.Name = "m_restoreDefaultValuesButton";
            this.m_restoreDefaultValuesButton.Size = new Size(185, 28);
            this.m_restoreDefaultValuesButton.TabIndex = 8;
            this.m_restoreDefaultValuesButton.Text = Resources.RestoreDefaultValuesText;
            this.m_restoreDefaultValuesButton.TextAlign = ContentAlignment.MiddleRight;
            this.m_restoreDefaultValuesButton.UseVisualStyleBackColor = true;
            this.m_restoreDefaultValuesButton.Click += new System.EventHandler(this.RestoreDefaultValuesButtonOnClick);
            // 
            // m_sweepComboBox
            // 
            this.m_sweepComboBox.FormattingEnabled = true;
            this.m_sweepComboBox.Items.AddRange(new object[] {
                "5",
                "10",
                "20",
                "50",
                "100",
                "200",
                "500",
                "1000"});
            this.m_sweepComboBox.Location = new Point(128, 19);
            this.m_sweepComboBox.Name = "m_sweepComboBox";
            this.m_sweepComboBox.Size = new Size(121, 21);
            this.m_sweepComboBox.TabIndex = 3;
            this.m_sweepComboBox.Text = "500";
            this.m_sweepComboBox.TextChanged += new System.EventHandler(this.SweepComboBoxOnTextChanged);
            // 
            // m_sweepLabel
            // 
            this.m_sweepLabel.AutoSize = true;
            this.m_sweepLabel.Location = new Point(6, 22);
            this.m_sweepLabel.Name = "m_sweepLabel";
            this.m_sweepLabel.Size = new Size(40, 13);
            this.m_sweepLabel.TabIndex = 1;
            this.m_sweepLabel.Text = Resources.Sweep;
            // 
            // m_scalesGroupBox
            // 
            this.m_scalesGroupBox.BackColor = Color.Transparent;
            this.m_scalesGroupBox.Controls.Add(this.m_sweepComboBox);
            this.m_scalesGroupBox.Controls.Add(this.m_sweepLabel);
            this.m_scalesGroupBox.Location = new Point(95, 220);
            this.m_scalesGroupBox.Name = "m_scalesGroupBox";
            this.m_scalesGroupBox.Size = new Size(264, 51);
            this.m_scalesGroupBox.TabIndex = 12;
            this.m_scalesGroupBox.TabStop = false;
            this.m_scalesGroupBox.Text = Resources.Scales;
            // 
            // SharedGraphPropertiesDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.BackgroundImage = Resources.WrenchBackgroundImage;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(454, 367);
            this.Controls.Add(this.m_scalesGroupBox);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxColours);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.PropertyWrenchIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(460, 392);
            this.Name = "SharedGraphPropertiesDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.GeneralGraphProperties;
            this.groupBoxColours.ResumeLayout(false);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.m_scalesGroupBox.ResumeLayout(false);
            this.m_scalesGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
