/*
 * Creates a Cpp graph data lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.CppGraphData
{
    public interface ICppGraphDataLookupServiceFactory
    {
        ICppGraphDataLookupService CreateCppGraphDataLookupService(bool isDemoVehicle);
    }
}
