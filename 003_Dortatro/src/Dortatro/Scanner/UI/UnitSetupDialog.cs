/*
 * A modal dialog for picking the display unit of four measurement kinds, each from a two-item
 * combo box. The constructor reads the current units from the UnitsSetupAdaptor and selects each
 * box's index. Only the OK click writes the selections back, so closing with Cancel leaves the
 * adaptor unchanged. Restoring defaults changes only the on-screen selections until OK is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.Bridge.UnitsSetup;
using static BradaVio.ScannerApp.DataDisplay.UIBase;
using DortaTro.Scanner.Properties;

namespace DortaTro.Scanner.UI
{
    /// <summary>
	/// Unit setup dialog.
	/// </summary>
    internal class UnitSetupDialog : InterruptableModalDialog
    {

        /// <summary>
        /// Units Adaptor
        /// </summary>
        UnitsSetupAdaptor unitsAdaptor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Each combo box lists two units, and both reading and writing depend on that order: index
        /// 0 is the first listed unit and index 1 is the second.
        /// </summary>
        private Panel buttonPanel;
        private Button m_restoreDefaultValuesButton;
        private Button m_btnOk;
        private Button m_btnCancel;
        private GroupBox groupBoxUnits;
        private Label m_labelOtherPressure;
        private Label m_labelAirPressure;
        private Label m_labelVehSpeed;
        private Label m_labelTemp;
        private ComboBox m_otherPressureComboBox;
        private ComboBox m_airPressureComboBox;
        private ComboBox m_vehicleSpeedComboBox;
        private ComboBox m_tempComboBox;

        /// <summary>
        /// Initializes a new instance of the UnitSetupDialog class.
        /// </summary>
        public UnitSetupDialog(UnitsSetupAdaptor unitsAdaptor)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //unit Adaptor
            this.unitsAdaptor = unitsAdaptor;

            this.Font = FontProvider.Font;
            // This must run after unitsAdaptor is assigned, because it queries the adaptor for
            // every measurement type.
            SetCurrentViewableUnit();
        }

        private void SetCurrentViewableUnit()
        {
            // Every box is first reset to index 0, so any unit other than the one tested below
            // shows as the first item; for example, a Celsius temperature stays at index 0.
            m_tempComboBox.SelectedIndex = m_vehicleSpeedComboBox.SelectedIndex = m_airPressureComboBox.SelectedIndex = m_otherPressureComboBox.SelectedIndex = 0;

            // Only the unit for the second item is tested for each measurement.
            if (unitsAdaptor.GetMeasurementUnits(MeasurementType.Temperature) == UnitType.Fahrenheit)
            {
                m_tempComboBox.SelectedIndex = 1;
            }

            if (unitsAdaptor.GetMeasurementUnits(MeasurementType.VehicleSpeed) == UnitType.Mph)
            {
                m_vehicleSpeedComboBox.SelectedIndex = 1;
            }

            if (unitsAdaptor.GetMeasurementUnits(MeasurementType.AirPressure) == UnitType.InchesOfMercury)
            {
                m_airPressureComboBox.SelectedIndex = 1;
            }

            if (unitsAdaptor.GetMeasurementUnits(MeasurementType.OtherPressure) == UnitType.Psi)
            {
                m_otherPressureComboBox.SelectedIndex = 1;
            }
        }

        
        /// <summary>
	    /// Occurs when the OK button is clicked
	    /// </summary>
	    /// <param name="sender">The OK button</param>
	    /// <param name="e">Event arguments</param>
	    private void OnOkButtonClick(object sender, EventArgs e)
	    {
		    // The OK button's DialogResult closes the dialog, and this is the only place changes
		    // reach the adaptor.
		    ApplyUnitChanges();
	    }

	    /// <summary>
	    /// Applies the Unit changes.
	    /// </summary>
	    private void ApplyUnitChanges()
	    {
            // Index 1 maps to the second unit, and any other index maps to the first; a
            // SelectedIndex of -1 (no selection) therefore writes Celsius.
            unitsAdaptor.SetMeasurementUnits(MeasurementType.Temperature, m_tempComboBox.SelectedIndex == 1 ? UnitType.Fahrenheit : UnitType.Celsius);
            unitsAdaptor.SetMeasurementUnits(MeasurementType.VehicleSpeed, m_vehicleSpeedComboBox.SelectedIndex == 1 ? UnitType.Mph : UnitType.Kph);
            // Both pressure boxes map anything other than index 1 to Kpa.
            unitsAdaptor.SetMeasurementUnits(MeasurementType.AirPressure, m_airPressureComboBox.SelectedIndex == 1 ? UnitType.InchesOfMercury : UnitType.Kpa);
            unitsAdaptor.SetMeasurementUnits(MeasurementType.OtherPressure, m_otherPressureComboBox.SelectedIndex == 1 ? UnitType.Psi : UnitType.Kpa);
        }

        /// <summary>
        /// The restore default values button_ on click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void RestoreDefaultValuesButtonOnClick(object sender, EventArgs e)
        {
            // All four boxes go to index 1, which ApplyUnitChanges turns into Fahrenheit, Mph,
            // InchesOfMercury and Psi once OK is clicked.
            m_tempComboBox.SelectedIndex = 1;
            m_vehicleSpeedComboBox.SelectedIndex = 1;
            m_airPressureComboBox.SelectedIndex = 1;
            m_otherPressureComboBox.SelectedIndex = 1;
        }


	    #region Windows Form Designer generated code

	    /// <summary>
		/// Clean up resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer components are disposed only when disposing is true and they exist,
			// while base.Dispose runs in every case.
			if (disposing)
			  if(components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


        /// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitSetupDialog));
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.m_restoreDefaultValuesButton = new System.Windows.Forms.Button();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.m_labelOtherPressure = new System.Windows.Forms.Label();
            this.m_labelAirPressure = new System.Windows.Forms.Label();
            this.m_labelVehSpeed = new System.Windows.Forms.Label();
            this.m_labelTemp = new System.Windows.Forms.Label();
            this.m_otherPressureComboBox = new System.Windows.Forms.ComboBox();
            this.m_airPressureComboBox = new System.Windows.Forms.ComboBox();
            this.m_vehicleSpeedComboBox = new System.Windows.Forms.ComboBox();
            this.m_tempComboBox = new System.Windows.Forms.ComboBox();
            this.buttonPanel.SuspendLayout();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonPanel.Controls.Add(this.m_restoreDefaultValuesButton);
            this.buttonPanel.Controls.Add(this.m_btnOk);
            this.buttonPanel.Controls.Add(this.m_btnCancel);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 209);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(405, 29);
            this.buttonPanel.TabIndex = 9;
            // 
            // m_restoreDefaultValuesButton
            // 
            this.m_restoreDefaultValuesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_restoreDefaultValuesButton.Location = new System.Drawing.Point(90, 3);
            this.m_restoreDefaultValuesButton.Name = "m_restoreDefaultValuesButton";
            this.m_restoreDefaultValuesButton.Size = new System.Drawing.Size(169, 23);
            this.m_restoreDefaultValuesButton.TabIndex = 8;
            this.m_restoreDefaultValuesButton.Text = DortaTro.Scanner.Properties.Resources.RestoreDefaultValuesText;
            this.m_restoreDefaultValuesButton.UseVisualStyleBackColor = true;
            this.m_restoreDefaultValuesButton.Click += new System.EventHandler(this.RestoreDefaultValuesButtonOnClick);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOk.Location = new System.Drawing.Point(12, 3);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 6;
            this.m_btnOk.Text = Properties.Resources.AcceptButtonText;
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(318, 3);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 7;
            this.m_btnCancel.Text = Properties.Resources.CancelButtonText;
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxUnits.Controls.Add(this.m_labelOtherPressure);
            this.groupBoxUnits.Controls.Add(this.m_labelAirPressure);
            this.groupBoxUnits.Controls.Add(this.m_labelVehSpeed);
            this.groupBoxUnits.Controls.Add(this.m_labelTemp);
            this.groupBoxUnits.Controls.Add(this.m_otherPressureComboBox);
            this.groupBoxUnits.Controls.Add(this.m_airPressureComboBox);
            this.groupBoxUnits.Controls.Add(this.m_vehicleSpeedComboBox);
            this.groupBoxUnits.Controls.Add(this.m_tempComboBox);
            this.groupBoxUnits.Location = new System.Drawing.Point(67, 33);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Size = new System.Drawing.Size(264, 133);
            this.groupBoxUnits.TabIndex = 10;
            this.groupBoxUnits.TabStop = false;
            this.groupBoxUnits.Text = DortaTro.Scanner.Properties.Resources.UnitsLabelText;
            // 
            // m_labelOtherPressure
            // 
            this.m_labelOtherPressure.AutoSize = true;
            this.m_labelOtherPressure.Location = new System.Drawing.Point(6, 103);
            this.m_labelOtherPressure.Name = "m_labelOtherPressure";
            this.m_labelOtherPressure.Size = new System.Drawing.Size(77, 13);
            this.m_labelOtherPressure.TabIndex = 7;
            this.m_labelOtherPressure.Text = DortaTro.Scanner.Properties.Resources.OtherPressureLabelText;
            // 
            // m_labelAirPressure
            // 
            this.m_labelAirPressure.AutoSize = true;
            this.m_labelAirPressure.Location = new System.Drawing.Point(6, 76);
            this.m_labelAirPressure.Name = "m_labelAirPressure";
            this.m_labelAirPressure.Size = new System.Drawing.Size(63, 13);
            this.m_labelAirPressure.TabIndex = 6;
            this.m_labelAirPressure.Text = DortaTro.Scanner.Properties.Resources.AirPressureLabelText;
            // 
            // m_labelVehSpeed
            // 
            this.m_labelVehSpeed.AutoSize = true;
            this.m_labelVehSpeed.Location = new System.Drawing.Point(6, 49);
            this.m_labelVehSpeed.Name = "m_labelVehSpeed";
            this.m_labelVehSpeed.Size = new System.Drawing.Size(76, 13);
            this.m_labelVehSpeed.TabIndex = 5;
            this.m_labelVehSpeed.Text = DortaTro.Scanner.Properties.Resources.VehicleSpeedLabelText;
            // 
            // m_labelTemp
            // 
            this.m_labelTemp.AutoSize = true;
            this.m_labelTemp.Location = new System.Drawing.Point(6, 22);
            this.m_labelTemp.Name = "m_labelTemp";
            this.m_labelTemp.Size = new System.Drawing.Size(67, 13);
            this.m_labelTemp.TabIndex = 4;
            this.m_labelTemp.Text = DortaTro.Scanner.Properties.Resources.TemperatureLabelText;
            // 
            // m_otherPressureComboBox
            // 
            this.m_otherPressureComboBox.FormattingEnabled = true;
            this.m_otherPressureComboBox.Items.AddRange(new object[] {
            "kPa",
            "PSI"});
            this.m_otherPressureComboBox.Location = new System.Drawing.Point(128, 100);
            this.m_otherPressureComboBox.MaxDropDownItems = 2;
            this.m_otherPressureComboBox.Name = "m_otherPressureComboBox";
            this.m_otherPressureComboBox.Size = new System.Drawing.Size(121, 21);
            this.m_otherPressureComboBox.TabIndex = 3;
            // 
            // m_airPressureComboBox
            // 
            this.m_airPressureComboBox.FormattingEnabled = true;
            this.m_airPressureComboBox.Items.AddRange(new object[] {
            "kPa",
            "\"Hg"});
            this.m_airPressureComboBox.Location = new System.Drawing.Point(128, 73);
            this.m_airPressureComboBox.MaxDropDownItems = 2;
            this.m_airPressureComboBox.Name = "m_airPressureComboBox";
            this.m_airPressureComboBox.Size = new System.Drawing.Size(121, 21);
            this.m_airPressureComboBox.TabIndex = 2;
            // 
            // m_vehicleSpeedComboBox
            // 
            this.m_vehicleSpeedComboBox.FormattingEnabled = true;
            this.m_vehicleSpeedComboBox.Items.AddRange(new object[] {
            "KPH",
            "MPH"});
            this.m_vehicleSpeedComboBox.Location = new System.Drawing.Point(128, 46);
            this.m_vehicleSpeedComboBox.MaxDropDownItems = 2;
            this.m_vehicleSpeedComboBox.Name = "m_vehicleSpeedComboBox";
            this.m_vehicleSpeedComboBox.Size = new System.Drawing.Size(121, 21);
            this.m_vehicleSpeedComboBox.TabIndex = 1;
            // 
            // m_tempComboBox
            // 
            this.m_tempComboBox.FormattingEnabled = true;
            this.m_tempComboBox.Items.AddRange(new object[] {
            DortaTro.Scanner.Properties.Resources.Celsius,
            DortaTro.Scanner.Properties.Resources.Fahrenheit});
            this.m_tempComboBox.Location = new System.Drawing.Point(128, 19);
            this.m_tempComboBox.MaxDropDownItems = 2;
            this.m_tempComboBox.Name = "m_tempComboBox";
            this.m_tempComboBox.Size = new System.Drawing.Size(121, 21);
            this.m_tempComboBox.TabIndex = 0;
            // 
            // UnitSetupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.BackgroundImage = global::DortaTro.Scanner.Properties.Resources.WrenchBackgroundImage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(405, 238);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.buttonPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitSetupDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = Properties.Resources.MeasurementUnitsSetupTitleText;
            this.buttonPanel.ResumeLayout(false);
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
