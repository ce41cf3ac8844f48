namespace DortaTro.Interfaces.VehicleIdentification.AttributeMatching
{
    /// <summary>
    /// One selectable attribute value. Matched is its only settable member.
    /// </summary>
    public interface IAttributeSelectionOption
    {
        //  INDICATES WHETHER OR NOT THE OPTION APPLIES TO THE LOCKED VEHICLE
        //  USE TO GRAY OUT THE OPTION IF NECESSARY
        bool Matched { get; set; }

        /// <summary>
        /// Read-only, so matching can only change Matched, never the value or the VIN mask.
        /// </summary>
        string Value { get; }

        //  (SERVICE INDICATORS)
        //  USED FOR VIN DECODERS -
        //  VIN MASKS DURING MANUAL SELECTION - inactivate to provider a value to the eleven character VIN in the selected vehicle
        string VinMask { get; }
    }
}
