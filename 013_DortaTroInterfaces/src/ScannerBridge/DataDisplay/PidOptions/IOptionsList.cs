/*
 * Contract for a list of PID string options. It gives the count and an array of the options,
 * creates options, looks up a value by index and finds the index of a value.
 */
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.DataDisplay.PidOptions
{
    public interface IOptionsList
    {
        int Count { get; }
        string[] GetListOfOptions();

        IPidOption CreatePidOption(string value, PidValueType pidValueType);
        IPidOption CreatePidOption(string value, PidValueType pidValueType, int optionId, out bool listChanged);

        string GetOptionValue(int index);

        int FindIndex(string sampleValue);
    }
}
