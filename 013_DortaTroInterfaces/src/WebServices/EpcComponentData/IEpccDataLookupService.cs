/*
 * Returns EPCC data as a base response directly, for a vehicle ID, a system and a search.
 */
using Dortatro.WebServices.Interfaces.Common;

namespace DortaTro.Interfaces.WebServices.EpcComponentData
{
    public interface IEpccDataLookupService
    {
        BaseResponse GetEpccData(string m1VehicleId, string system, string search);
    }
}
