using System;
using System.Collections.Generic;
using BradaVio.Interfaces.ActionSelectionSMK;
using BradaVio.Interfaces.Scanner;

namespace DortaTro.Scanner.Bridge
{
    /// <summary>
    /// The vehicle's BEN and alternative BEN as the engine last sent them.
    /// </summary>
    public class BenUpdateEventArgs : UserInteractorEventArgs
    {
        private readonly string ben;
        private readonly string alternateBen;

        public BenUpdateEventArgs(string ben, string alternateBen)
        {
            this.ben = ben;
            this.alternateBen = alternateBen;
        }

        public string Ben
        {
            get { return ben; }
        }

        public string AlternateBen
        {
            get { return alternateBen; }
        }
    }

    /// <summary>
    /// A request to select another vehicle; AutoSelections holds the menu titles and option
    /// indexes to replay, or null to start from the beginning.
    /// </summary>
    public class ChangeVehicleEventArgs : EventArgs
    {
        private readonly Dictionary<string, int> autoSelections;

        public ChangeVehicleEventArgs()
        {
        }

        public ChangeVehicleEventArgs(Dictionary<string, int> autoSelections)
        {
            this.autoSelections = autoSelections;
        }

        public Dictionary<string, int> AutoSelections
        {
            get { return autoSelections; }
        }
    }

    /// <summary>
    /// A unit of measurement was changed in the scanner settings.
    /// </summary>
    public class UnitsChangedEventArgs : EventArgs
    {
        private readonly MeasurementType measurementType;
        private readonly UnitType unitType;

        public UnitsChangedEventArgs(MeasurementType measurementType, UnitType unitType)
        {
            this.measurementType = measurementType;
            this.unitType = unitType;
        }

        public MeasurementType MeasurementType
        {
            get { return measurementType; }
        }

        public UnitType UnitType
        {
            get { return unitType; }
        }
    }
}
