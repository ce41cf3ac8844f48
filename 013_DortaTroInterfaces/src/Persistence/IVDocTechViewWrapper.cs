/*
 * Lists vehicle attribute kinds from year to id, and the plate, odometer and read-only technician
 * name that a view wraps.
 */
namespace DortaTro.Interfaces.Persistence
{
    public enum AttributeType
    {
        None,
        Year,
        Make,
        Model,
        Submodel,
        Engine,
        EngineDetails,
        Id,
    }

    public interface IVDocTechViewWrapper
    {
        string LicensePlate { get; set; }

        string Odometer { get; set; }
        string TechnicianName { get; }
    }
}
