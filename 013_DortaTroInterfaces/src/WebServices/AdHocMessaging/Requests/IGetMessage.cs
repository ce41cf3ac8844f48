/*
 * Requests the ad hoc message for a device serial, market, platform and bundle; on success it
 * raises an event carrying the response.
 */
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.AdHocMessaging.Requests
{
    public interface IGetMessage
    {
        event EventHandler<DataEventArgs<AdHocMessageResponse>> GetMessageRequestSucceeded;
        void GetAdHocMessage(string serialNumber, string market, string platform, string bundle);
    }
}
