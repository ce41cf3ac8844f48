/*
 * Creates a bulletin detail lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.BulletinDetail
{
    public interface IBulletinDetailLookupServiceFactory
    {
        IBulletinDetailLookupService CreateBulletinDetailLookupService(bool isDemoVehicle);
    }
}
