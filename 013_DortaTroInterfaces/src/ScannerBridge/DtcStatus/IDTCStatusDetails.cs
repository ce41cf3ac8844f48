/*
 * Read-only details of one DTC: its text, its description, and a dictionary that maps each status
 * type to its state.
 */
using System.Collections.Generic;
using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.DtcStatus
{
    public interface IDTCStatusDetails
    {
        string DTCText { get; }

        string DTCDescription { get; }

        Dictionary<DTCStatusTypes, DTCStatusStates> DTCStatusDictionary { get; }
    }
}
