/*
 * Requests a OneSearchPlus token with a username, password and subscription type, raising
 * TokenReceived with the response or RequestFailed with error details.
 */
using System;
using Prism.Events;
using DortaTro.Interfaces.IntelligentDiagnostics.OneSearchPlus;

namespace DortaTro.Interfaces.WebServices.OneSearchPlus
{
    public interface IOneSearchPlusGetTokenWebService
    {
        event EventHandler<DataEventArgs<OneSearchPlusUpdateTokenResponse>> TokenReceived;
        event EventHandler<System.IO.ErrorEventArgs> RequestFailed;
        void GetOneSearchPlusToken(string username, string password, SubscriptionType accountType);
    }
}
