/*
 * Creates a by-terms bulletin list lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.BulletinList
{
    public interface IBulletinListByTermsLookupServiceFactory
    {
        IBulletinListByTermsLookupService CreateBulletinListByTermsLookupService(bool isDemoVehicle);
    }
}
