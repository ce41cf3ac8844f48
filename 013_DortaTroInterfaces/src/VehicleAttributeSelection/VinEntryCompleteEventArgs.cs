/*
 * Immutable event arguments reporting a finished VIN entry: the VIN text, the modal choice that
 * was made, and whether the VIN came from a scan, all fixed at construction.
 */
using System;

namespace DortaTro.Interfaces.VehicleAttributeSelection
{
    public class VinEntryCompleteEventArgs : EventArgs
    {
        #region Constructors and destructor

        public VinEntryCompleteEventArgs(string theVin, VinEntryModalChoice theModalChoice, bool isScannedVin)
        {
            Vin = theVin;
            ModalChoice = theModalChoice;
            IsScannedVin = isScannedVin;
        }

        #endregion Constructors and destructor

        #region Properties
        public string Vin { get; }

        public VinEntryModalChoice ModalChoice { get; }

        public bool IsScannedVin { get; }

        #endregion Properties
    }
}
