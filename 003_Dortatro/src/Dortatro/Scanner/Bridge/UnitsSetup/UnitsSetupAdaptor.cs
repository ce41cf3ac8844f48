/*
 * Answers the engine's units queries and applies the user's unit changes. Initialise keeps the
 * engine interface and registers GetMeasurementUnits on the event sink; SetMeasurementUnits calls
 * through that interface, so Initialise must come first. Reads and writes go to ScannerSettings,
 * which may be replaced and is a DefaultScannerSettings until then.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge.UnitsSetup
{
    /// <summary>
    /// Keeps the units the engine converts values into. The units are held in the scanner
    /// settings; the engine asks for them through the event sink and is told of each change.
    /// </summary>
    public class UnitsSetupAdaptor : UserInteractor
    {
        public event EventHandler<UnitsChangedEventArgs> UnitTypeChanged;

        /// <summary>
        /// Used until the ScannerSettings setter replaces it; a replacement is used as given, with
        /// nothing copied across.
        /// </summary>
        private IScannerSettings scannerSettings = new DefaultScannerSettings();
        /// <summary>
        /// Null until Initialise runs; SetMeasurementUnits reads it without a check.
        /// </summary>
        private IAssmk assmkInterface;

        public IScannerSettings ScannerSettings
        {
            get { return scannerSettings; }
            set { scannerSettings = value; }
        }

        internal void Initialise(IAssmk assmkInterface, ref IAssmkEventSink eventSink)
        {
            this.assmkInterface = assmkInterface;
            eventSink.GetMeasurementUnits = new GetMeasurementUnitsCallback(this.GetMeasurementUnits);
        }

        public UnitType GetMeasurementUnits(MeasurementType measurementType)
        {
            switch (measurementType)
            {
                case MeasurementType.Temperature:
                    return scannerSettings.TemperatureUnits;
                case MeasurementType.VehicleSpeed:
                    return scannerSettings.SpeedUnits;
                case MeasurementType.AirPressure:
                    return scannerSettings.AirPressureUnits;
                // The default branch takes OtherPressure and any other MeasurementType, so an
                // unknown type reads the other-pressure units.
                default:
                    return scannerSettings.OtherPressureUnits;
            }
        }

        public void SetMeasurementUnits(MeasurementType measurementType, UnitType unitType)
        {
            // An unchanged value returns early, so neither the engine nor listeners hear of it;
            // setting Temperature to Celsius when it is already Celsius does nothing.
            if (GetMeasurementUnits(measurementType) == unitType)
            {
                return;
            }

            switch (measurementType)
            {
                case MeasurementType.Temperature:
                    scannerSettings.TemperatureUnits = unitType;
                    break;
                case MeasurementType.VehicleSpeed:
                    scannerSettings.SpeedUnits = unitType;
                    break;
                case MeasurementType.AirPressure:
                    scannerSettings.AirPressureUnits = unitType;
                    break;
                // As in GetMeasurementUnits, any type not named above writes the other-pressure
                // units.
                default:
                    scannerSettings.OtherPressureUnits = unitType;
                    break;
            }

            // The engine's callback may be unset; then only the settings and this adaptor's
            // listeners see the change.
            if (assmkInterface.SetMeasurementUnits != null)
            {
                assmkInterface.SetMeasurementUnits(measurementType, unitType);
            }
            // Raised last, after the settings and the engine hold the new units; a ScannerSettings
            // raises its own UnitTypeChanged too, from the setter above.
            RaiseEvent(UnitTypeChanged, new UnitsChangedEventArgs(measurementType, unitType));
        }
    }
}
