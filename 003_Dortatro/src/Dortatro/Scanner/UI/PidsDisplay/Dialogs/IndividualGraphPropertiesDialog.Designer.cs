using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DortaTro.Scanner.Properties;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.UI.PidsDisplay.Dialogs.NumericEntryControl;

namespace DortaTro.Scanner.UI.PidsDisplay.Dialogs
{
    partial class IndividualGraphPropertiesDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
        private System.Windows.Forms.ComboBox m_dataItemListComboBox;
		private GroupBox m_settingsGroupBox;
		private Button m_cancelButton;
		private Button m_acceptButton;
        private CheckBox m_triggerOnCheckBox;
		private CheckBox m_autoScaleCheckBox;
		private Panel m_buttonPanel;
		private GroupBox m_scalingGroupBox;
		private Label m_minLabel;
		private Label m_maxLabel;
		private NumericEntryControl.NumericEntryControl m_minNumericEntryControl;
		private NumericEntryControl.NumericEntryControl m_maxNumericEntryControl;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_dataItemListComboBox = new System.Windows.Forms.ComboBox();
            this.m_settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.m_scalingGroupBox = new System.Windows.Forms.GroupBox();
            this.m_maxNumericEntryControl = new NumericEntryControl.NumericEntryControl();
            this.m_minNumericEntryControl = new NumericEntryControl.NumericEntryControl();
            this.m_maxLabel = new System.Windows.Forms.Label();
            this.m_minLabel = new System.Windows.Forms.Label();
            this.m_triggerOnCheckBox = new System.Windows.Forms.CheckBox();
            this.m_autoScaleCheckBox = new System.Windows.Forms.CheckBox();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_acceptButton = new System.Windows.Forms.Button();
            this.m_buttonPanel = new System.Windows.Forms.Panel();
            this.m_settingsGroupBox.SuspendLayout();
            this.m_scalingGroupBox.SuspendLayout();
            this.m_buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dataItemListComboBox
            // 
            this.m_dataItemListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_dataItemListComboBox.FormattingEnabled = true;
            this.m_dataItemListComboBox.Location = new System.Drawing.Point(62, 23);
            this.m_dataItemListComboBox.Name = "m_dataItemListComboBox";
            this.m_dataItemListComboBox.Size = new System.Drawing.Size(328, 21);
            this.m_dataItemListComboBox.TabIndex = 0;
            this.m_dataItemListComboBox.SelectedIndexChanged += new EventHandler(this.OnDataItemListSelectedIndexChanged);
            // 
            // m_settingsGroupBox
            // 
            this.m_settingsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_settingsGroupBox.Controls.Add(this.m_scalingGroupBox);
            this.m_settingsGroupBox.Controls.Add(this.m_triggerOnCheckBox);
            this.m_settingsGroupBox.Controls.Add(this.m_autoScaleCheckBox);
            this.m_settingsGroupBox.Location = new System.Drawing.Point(62, 50);
            this.m_settingsGroupBox.Name = "m_settingsGroupBox";
            this.m_settingsGroupBox.Size = new System.Drawing.Size(328, 173);
            this.m_settingsGroupBox.TabIndex = 2;
            this.m_settingsGroupBox.TabStop = false;
            this.m_settingsGroupBox.Text = Resources.Settings;
            // 
            // m_scalingGroupBox
            // 
            this.m_scalingGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_scalingGroupBox.Controls.Add(this.m_maxNumericEntryControl);
            this.m_scalingGroupBox.Controls.Add(this.m_minNumericEntryControl);
            this.m_scalingGroupBox.Controls.Add(this.m_maxLabel);
            this.m_scalingGroupBox.Controls.Add(this.m_minLabel);
            this.m_scalingGroupBox.Location = new System.Drawing.Point(29, 42);
            this.m_scalingGroupBox.Name = "m_scalingGroupBox";
            this.m_scalingGroupBox.Size = new System.Drawing.Size(293, 95);
            this.m_scalingGroupBox.TabIndex = 6;
            this.m_scalingGroupBox.TabStop = false;
            this.m_scalingGroupBox.Text = Resources.Scaling;
            // 
            // m_maxNumericEntryControl
            // 
            this.m_maxNumericEntryControl.Location = new System.Drawing.Point(55, 19);
            this.m_maxNumericEntryControl.Name = "m_maxNumericEntryControl";
            this.m_maxNumericEntryControl.Size = new System.Drawing.Size(232, 20);
            this.m_maxNumericEntryControl.TabIndex = 1;
            this.m_maxNumericEntryControl.Value = 0D;
            // 
            // m_minNumericEntryControl
            // 
            this.m_minNumericEntryControl.Location = new System.Drawing.Point(55, 63);
            this.m_minNumericEntryControl.Name = "m_minNumericEntryControl";
            this.m_minNumericEntryControl.Size = new System.Drawing.Size(232, 20);
            this.m_minNumericEntryControl.TabIndex = 3;
            this.m_minNumericEntryControl.Value = 0D;
            // 
            // m_maxLabel
            // 
            this.m_maxLabel.AutoSize = true;
            this.m_maxLabel.Location = new System.Drawing.Point(19, 19);
            this.m_maxLabel.Name = "m_maxLabel";
            this.m_maxLabel.Size = new System.Drawing.Size(27, 13);
            this.m_maxLabel.TabIndex = 3;
            this.m_maxLabel.Text = Resources.MaxLabelText;
            // 
            // m_minLabel
            // 
            this.m_minLabel.AutoSize = true;
            this.m_minLabel.Location = new System.Drawing.Point(19, 63);
            this.m_minLabel.Name = "m_minLabel";
            this.m_minLabel.Size = new System.Drawing.Size(24, 13);
            this.m_minLabel.TabIndex = 2;
            this.m_minLabel.Text = Resources.MinLabelText;
            // 
            // m_triggerOnCheckBox
            // 
            this.m_triggerOnCheckBox.AutoSize = true;
            this.m_triggerOnCheckBox.Location = new System.Drawing.Point(10, 143);
            this.m_triggerOnCheckBox.Name = "m_triggerOnCheckBox";
            this.m_triggerOnCheckBox.Size = new System.Drawing.Size(109, 17);
            this.m_triggerOnCheckBox.TabIndex = 1;
            this.m_triggerOnCheckBox.Text = Resources.TriggerSelectOn;
            this.m_triggerOnCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_autoScaleCheckBox
            // 
            this.m_autoScaleCheckBox.AutoSize = true;
            this.m_autoScaleCheckBox.Location = new System.Drawing.Point(10, 19);
            this.m_autoScaleCheckBox.Name = "m_autoScaleCheckBox";
            this.m_autoScaleCheckBox.Size = new System.Drawing.Size(75, 17);
            this.m_autoScaleCheckBox.TabIndex = 0;
            this.m_autoScaleCheckBox.Text = Resources.AutoScaleCheckBox;
            this.m_autoScaleCheckBox.UseVisualStyleBackColor = true;
            this.m_autoScaleCheckBox.CheckedChanged += new EventHandler(this.AutoScaleCheckBox_CheckedChanged);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Image = Resources.ButtonCancel16;
            this.m_cancelButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_cancelButton.Location = new Point(340, 5);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new Size(100, 28);
            this.m_cancelButton.TabIndex = 1;
            this.m_cancelButton.Text = Resources.CancelButtonText;
            this.m_cancelButton.TextAlign = ContentAlignment.MiddleRight;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_acceptButton
            // 
            this.m_acceptButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_acceptButton.Image = Resources.ButtonOk16;
            this.m_acceptButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.m_acceptButton.Location = new Point(12, 5);
            this.m_acceptButton.Name = "m_acceptButton";
            this.m_acceptButton.Size = new Size(100, 28);
            this.m_acceptButton.TabIndex = 0;
            this.m_acceptButton.Text = Resources.AcceptButtonText;
            this.m_acceptButton.TextAlign = ContentAlignment.MiddleRight;
            this.m_acceptButton.UseVisualStyleBackColor = true;
            this.m_acceptButton.Click += new EventHandler(this.AcceptButtonOnClick);
            // 
            // m_buttonPanel
            // 
            this.m_buttonPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_buttonPanel.Controls.Add(this.m_cancelButton);
            this.m_buttonPanel.Controls.Add(this.m_acceptButton);
            this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_buttonPanel.Location = new Point(0, 256);
            this.m_buttonPanel.Name = "m_buttonPanel";
            this.m_buttonPanel.Size = new Size(452, 38);
            this.m_buttonPanel.TabIndex = 5;
            // 
            // IndividualGraphPropertiesDialog
            // 
            this.AcceptButton = this.m_acceptButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.BackgroundImage = Resources.NutBackgroundImage;
            this.BackgroundImageLayout = ImageLayout.None;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new Size(452, 294);
            this.Controls.Add(this.m_buttonPanel);
            this.Controls.Add(this.m_settingsGroupBox);
            this.Controls.Add(this.m_dataItemListComboBox);
            this.Icon = Resources.PropertyNutIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndividualGraphPropertiesDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.GraphProperties;
            this.m_settingsGroupBox.ResumeLayout(false);
            this.m_settingsGroupBox.PerformLayout();
            this.m_scalingGroupBox.ResumeLayout(false);
            this.m_scalingGroupBox.PerformLayout();
            this.m_buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
	}
}
