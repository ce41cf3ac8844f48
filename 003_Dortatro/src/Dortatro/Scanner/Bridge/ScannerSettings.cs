/*
 * One session's settings: the operating mode, starting Restricted, and four units, starting
 * Celsius, KPH, InHg and Kpa. Each units setter stores the value and then raises UnitTypeChanged
 * with the matching MeasurementType; the mode setter raises nothing.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Scanner.UI.Navigation;

namespace DortaTro.Scanner.Bridge
{
    /// <summary>
    /// The scanner's settings for one session: the units values are shown in (starting as the
    /// defaults) and the operating mode the licence allows.
    /// </summary>
    public class ScannerSettings : IScannerSettings
    {
        public event EventHandler<UnitsChangedEventArgs> UnitTypeChanged;

        /// <summary>
        /// Restricted until something sets the mode.
        /// </summary>
        private ScannerOperatingMode operatingMode = ScannerOperatingMode.Restricted;
        private UnitType temperatureUnits = UnitType.Celsius;
        private UnitType speedUnits = UnitType.KPH;
        private UnitType airPressureUnits = UnitType.InHg;
        private UnitType otherPressureUnits = UnitType.Kpa;

        public ScannerOperatingMode OperatingMode
        {
            get { return operatingMode; }
            set { operatingMode = value; }
        }

        public UnitType TemperatureUnits
        {
            get { return temperatureUnits; }
            // Raised even when the new value equals the old; UnitsSetupAdaptor.SetMeasurementUnits
            // returns early on an unchanged value before reaching here.
            set { temperatureUnits = value; OnUnitTypeChanged(MeasurementType.Temperature, value); }
        }

        public UnitType SpeedUnits
        {
            get { return speedUnits; }
            set { speedUnits = value; OnUnitTypeChanged(MeasurementType.VehicleSpeed, value); }
        }

        public UnitType AirPressureUnits
        {
            get { return airPressureUnits; }
            set { airPressureUnits = value; OnUnitTypeChanged(MeasurementType.AirPressure, value); }
        }

        public UnitType OtherPressureUnits
        {
            get { return otherPressureUnits; }
            set { otherPressureUnits = value; OnUnitTypeChanged(MeasurementType.OtherPressure, value); }
        }

        private void OnUnitTypeChanged(MeasurementType measurementType, UnitType unitType)
        {
            // With no handler attached, the change is stored and nothing is raised.
            if (UnitTypeChanged != null)
            {
                UnitTypeChanged(this, new UnitsChangedEventArgs(measurementType, unitType));
            }
        }
    }
}
