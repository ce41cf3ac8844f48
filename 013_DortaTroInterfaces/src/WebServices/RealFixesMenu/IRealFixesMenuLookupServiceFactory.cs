/*
 * Creates a RealFixes menu lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.RealFixesMenu
{
    public interface IRealFixesMenuLookupServiceFactory
    {
        IRealFixesMenuLookupService CreateRealFixesMenuLookupService(bool isDemoVehicle);
    }
}
