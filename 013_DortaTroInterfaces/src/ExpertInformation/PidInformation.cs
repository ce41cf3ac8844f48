/*
 * Pairs a PID value, kept as text, with its UnitType.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ExpertInformation
{
    public class PidInformation
    {
        public string PidValue { get; set; }
        public UnitType UnitType { get; set; }
    }
}
