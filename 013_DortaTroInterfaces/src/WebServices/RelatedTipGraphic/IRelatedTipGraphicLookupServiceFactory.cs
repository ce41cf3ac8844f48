/*
 * Creates a related tip graphic lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.RelatedTipGraphic
{
    public interface IRelatedTipGraphicLookupServiceFactory
    {
        IRelatedTipGraphicLookupService CreateRelatedTipGraphicLookupService(bool isDemoVehicle);
    }
}
