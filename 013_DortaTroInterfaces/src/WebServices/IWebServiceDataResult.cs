/*
 * A generic result handle for a web service call: ErrorStatus holds one of the listed outcomes,
 * Data holds the payload, and ResultReady signals completion; the out T lets a result of a derived
 * type be used as one of its base type.
 */
using System;

namespace DortaTro.Interfaces.WebServices
{
    public enum WebServiceDataResultStatus
    {
        InProgress,
        Success,
        NoDataAvailable,
        NetworkUnavailable,
        CancelledBySubsequentCall,
        Timeout,
        Expired,
        DeviceNotFound,
        OAuthOtherIssue,
        GenericError
    }

    public interface IWebServiceDataResult<out T>
    {
        event EventHandler ResultReady;
        WebServiceDataResultStatus ErrorStatus { get; }
        T Data { get; }
    }
}
