/*
 * Creates a service information content lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.OneSearchPlus
{
    public interface IServiceInformationContentLookupServiceFactory
    {
        IServiceInformationContentLookupService CreateServiceInformationContentLookupService(bool isDemoVehicle);
    }
}
