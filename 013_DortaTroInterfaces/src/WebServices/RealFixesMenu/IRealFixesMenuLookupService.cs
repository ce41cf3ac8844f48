/*
 * Fetches a RealFixes menu for a search string, raising SendRequest and delivering the response
 * through ContentReceived.
 */
using DortaTro.Interfaces.WebServices.Common;
using Prism.Events;
using System;

namespace DortaTro.Interfaces.WebServices.RealFixesMenu
{
    public interface IRealFixesMenuLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<RealFixesMenuResponse>> ContentReceived;
        event EventHandler<SendRequestEventArgs> SendRequest;
        void GetRealFixesMenu(string search);
    }
}
