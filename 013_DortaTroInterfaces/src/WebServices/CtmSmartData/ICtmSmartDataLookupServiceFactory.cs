/*
 * Creates a CTM smart data lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.CtmSmartData
{
    public interface ICtmSmartDataLookupServiceFactory
    {
        ICtmSmartDataLookupService CreateCtmSmartDataLookupService(bool isDemoVehicle);
    }
}
