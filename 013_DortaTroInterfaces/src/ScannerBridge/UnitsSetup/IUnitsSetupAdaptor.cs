/*
 * Units setup contract initialised from the initial event structure and from the main event
 * structure, which is passed by reference. It sets and reads units per measurement type, gives
 * default units and raises UnitTypeChanged.
 */
using System;
using BradaVio.Interfaces.ActionSelectionSMK;
using DortaTro.Interfaces.ScannerBridge.VCSEngineConnection;

namespace DortaTro.Interfaces.ScannerBridge.UnitsSetup
{
    public interface IUnitsSetupAdaptor
    {
        event EventHandler<UnitsChangedEventArgs> UnitTypeChanged;

        void Initialise(VCSInitialEventStructure initialEventStructure, ref VCSMainEventStructure eventStructure);

        void SetMeasurementUnits(MeasurementType measurementType, UnitType unitType);

        UnitType GetMeasurementUnits(MeasurementType measurementType);

        UnitType GetDefaultUnits(MeasurementType measurement);
    }
}
