/*
 * Holds the unit choice for seven measurement kinds and raises UnitTypeChanged with
 * UnitsChangedEventArgs. It also lets callers check whether a handler is already attached, and
 * gives the default units for a measurement given the current default.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.UnitsSetup
{
    public interface IScannerSettings
    {
        event EventHandler<UnitsChangedEventArgs> UnitTypeChanged;

        UnitType TemperatureUnits { get; set; }
        UnitType SpeedUnits { get; set; }
        UnitType AirPressureUnits { get; set; }
        UnitType OtherPressureUnits { get; set; }
        UnitType WeightUnits { get; set; }
        UnitType VolumeUnits { get; set; }
        UnitType TorqueUnits { get; set; }

        bool IsAttachedToUnitTypeChanged(EventHandler<UnitsChangedEventArgs> ev);
        UnitType GetDefaultUnits(MeasurementType measurement, UnitType currentDefault);
    }
}
