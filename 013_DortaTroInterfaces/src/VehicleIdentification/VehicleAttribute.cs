namespace DortaTro.Interfaces.VehicleIdentification
{
    /// <summary>
    /// One vehicle attribute value offered for selection.
    /// </summary>
    public class VehicleAttribute
    {
        public string Value { get; set; }
    }
}
