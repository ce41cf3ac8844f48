/*
 * Creates a related tip article lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.RelatedTipArticle
{
    public interface IRelatedTipArticleLookupServiceFactory
    {
        IRelatedTipArticleLookupService CreateRelatedTipArticleLookupService(bool isDemoVehicle);
    }
}
