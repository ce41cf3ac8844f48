/*
 * Creates a bulletin graphic lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.BulletinGraphic
{
    public interface IBulletinGraphicLookupServiceFactory
    {
        IBulletinGraphicLookupService CreateBulletinGraphicLookupService(bool isDemoVehicle);
    }
}
