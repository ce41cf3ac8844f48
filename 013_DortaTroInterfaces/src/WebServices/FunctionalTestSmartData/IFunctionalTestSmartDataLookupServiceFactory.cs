/*
 * Creates a functional test smart data lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.FunctionalTestSmartData
{
    public interface IFunctionalTestSmartDataLookupServiceFactory
    {
        IFunctionalTestSmartDataLookupService CreateFunctionalTestSmartDataLookupService(bool isDemoVehicle);
    }
}
