/*
 * Holds the units chosen for temperature, speed, air pressure and other pressure, with an event
 * that reports unit changes.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Scanner.Bridge
{
    public interface IScannerSettings
    {
        UnitType TemperatureUnits { get; set; }
        UnitType SpeedUnits { get; set; }
        UnitType AirPressureUnits { get; set; }
        UnitType OtherPressureUnits { get; set; }
        event EventHandler<UnitsChangedEventArgs> UnitTypeChanged;
    }
}
