/*
 * Creates a PID data list lookup service for a demo or a real vehicle.
 */
namespace DortaTro.Interfaces.WebServices.PidDataList
{
    public interface IPidDataListLookupServiceFactory
    {
        IPidDataListLookupService CreatePidDataListLookupService(bool isDemoVehicle);
    }
}
