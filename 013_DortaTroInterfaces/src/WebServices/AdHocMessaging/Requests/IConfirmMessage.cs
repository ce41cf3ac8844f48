/*
 * Confirms display of an ad hoc message, passing its on-screen time in seconds; on success it
 * raises an event carrying the base response.
 */
using System;
using Prism.Events;
using Dortatro.WebServices.Interfaces.Common;

namespace DortaTro.Interfaces.WebServices.AdHocMessaging.Requests
{
    public interface IConfirmMessage
    {
        event EventHandler<DataEventArgs<BaseResponse>> ConfirmMessageRequestSucceeded;
        void ConfirmAdHocMessage(string serialNumber, string messageId, int screenTimeInSeconds, string market, string platform, string bundleNumber);
    }
}
