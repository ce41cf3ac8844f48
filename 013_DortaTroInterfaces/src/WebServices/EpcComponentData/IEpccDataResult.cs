/*
 * Defines the possible states of an EPCC component lookup and a result handle that exposes the
 * components and the status, raising ResultReady when they are available.
 */
using System.Collections.Generic;
using DortaTro.Interfaces.WebServices.Som1ContentLookup;

namespace DortaTro.Interfaces.WebServices.EpcComponentData
{
    public enum EpccDataResultStatus
    {
        InProgress,
        Success,
        NoDataAvailable,
        NetworkUnavailable,
        CancelledBySubsequentCall,
        Timeout,
        ErrorGettingRenrizoVehicleData,
        GenericError
    }

    public interface IEpccDataResult
    {
        event System.EventHandler ResultReady;

        IEnumerable<EpccTerm> Components { get; }

        EpccDataResultStatus Status { get; }
    }
}
