/*
 * Creates a RealFixes article lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.RealFixesArticle
{
    public interface IRealFixesArticleLookupServiceFactory
    {
        IRealFixesArticleLookupService CreateRealFixesArticleLookupService(bool isDemoVehicle);
    }
}
