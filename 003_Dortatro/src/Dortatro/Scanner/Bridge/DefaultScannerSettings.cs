/*
 * Supplies fixed measurement units to code that reads IScannerSettings: Celsius for temperature,
 * KPH for speed, and InHg for both pressure kinds.
 */
using System;

namespace DortaTro.Scanner.Bridge
{
    /// <summary>
    /// Default implementation of IScannerSettings
    /// </summary>
    class DefaultScannerSettings : IScannerSettings
    {
        #region IScannerSettings Members

        /// <summary>
        /// Every setter here discards the value it is given, so each getter returns the same unit
        /// whatever a caller assigns.
        /// </summary>
        public BradaVio.Interfaces.ActionSelectionSMK.UnitType TemperatureUnits
        {
            get { return BradaVio.Interfaces.ActionSelectionSMK.UnitType.Celsius; }
            set { }
        }

        public BradaVio.Interfaces.ActionSelectionSMK.UnitType SpeedUnits
        {
            get { return BradaVio.Interfaces.ActionSelectionSMK.UnitType.KPH; }
            set { }
        }

        public BradaVio.Interfaces.ActionSelectionSMK.UnitType AirPressureUnits
        {
            get { return BradaVio.Interfaces.ActionSelectionSMK.UnitType.InHg; }
            set { }
        }

        public BradaVio.Interfaces.ActionSelectionSMK.UnitType OtherPressureUnits
        {
            get { return BradaVio.Interfaces.ActionSelectionSMK.UnitType.InHg; }
            set { }
        }

        public event EventHandler<UnitsChangedEventArgs> UnitTypeChanged;

        #endregion

    }
}
