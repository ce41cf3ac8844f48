/*
 * Creates a by-terms Cpp graph data lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.CppGraphData
{
    public interface ICppGraphByTermsDataLookupServiceFactory
    {
        ICppGraphByTermsDataLookupService CreateCppGraphByTermsDataLookupService(bool isDemoVehicle);
    }
}
