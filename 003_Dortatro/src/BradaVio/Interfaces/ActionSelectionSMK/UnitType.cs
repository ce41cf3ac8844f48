/*
 * Lists units for temperature, speed and pressure values, plus a String kind.
 */
namespace BradaVio.Interfaces.ActionSelectionSMK
{
    public enum UnitType
    {
        NotAvailable = -2,
        None = -1,
        /// <summary>
        /// Implicit numbering starts at 0 here, after None's -1.
        /// </summary>
        DegreesCentigrade,
        DegreesFarenheit,

        SpeedKilometres,
        SpeedMiles,

        PressureKiloPascals,
        PressureInchesOfMercury,
        PressurePoundsPerSquareInch,

        String
    }
}
