/*
 * Combines the request failure and end events, cancellation and a begin event into the base
 * contract that the lookup services here extend.
 */
using System;

namespace DortaTro.Interfaces.WebServices.Common
{
    public interface ILookupService : IRequest, ICancelRequest
    {
        event EventHandler BeginRequest;
    }

    public interface IRequest
    {
        event EventHandler<System.IO.ErrorEventArgs> RequestFailed;
        event EventHandler EndRequest;
    }
}
