/*
 * Creates a bulletin list lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.BulletinList
{
    public interface IBulletinListLookupServiceFactory
    {
        IBulletinListLookupService CreateBulletinListLookupService(bool isDemoVehicle);
    }
}
