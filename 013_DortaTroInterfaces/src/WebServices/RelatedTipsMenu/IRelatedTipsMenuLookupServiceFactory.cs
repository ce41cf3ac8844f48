/*
 * Creates a related tips menu lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.RelatedTipsMenu
{
    public interface IRelatedTipsMenuLookupServiceFactory
    {
        IRelatedTipsMenuLookupService CreateRelatedTipsMenuLookupService(bool isDemoVehicle);
    }
}
