/*
 * Starts an EPCC lookup by system and search and returns a result handle that signals when it is
 * ready.
 */
namespace DortaTro.Interfaces.WebServices.EpcComponentData
{
    public interface IEpccService
    {
        IEpccDataResult GetEpccData(string system, string search);
    }
}
