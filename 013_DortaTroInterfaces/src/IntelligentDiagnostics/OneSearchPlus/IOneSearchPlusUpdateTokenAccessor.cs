using System;
using DortaTro.Interfaces.WebServices.OneSearchPlus;

namespace DortaTro.Interfaces.IntelligentDiagnostics.OneSearchPlus
{
	/// <summary>
	/// Obtains and caches the OneSearchPlus update token. The token can come from device owner data
	/// or from a user login.
	/// </summary>
	public interface IOneSearchPlusUpdateTokenAccessor
	{
		/// <summary>
		/// raised after the asynchronous or synchronous part of the login operation was started
		/// </summary>
		event EventHandler LoginOperationStarted;

		/// <summary>
		/// raised after the asynchronous part of the login operation was completed
		/// </summary>
		event EventHandler UpdateTokenReceivedAfterLogin;

		/// <summary>
		/// raised if the "Login change profile" operation did fail.
		/// </summary>
		event EventHandler UpdateTokenRequestError;

		/// <summary>
		/// raised after the user clicked Profile Login etc and the saved credentials
		/// should be discarded. not intended to be called by the OneSearchPlus modules.
		/// </summary>
		event EventHandler ClearLoginCredentialsEvent;

		/// <summary>
		/// the update token in case the device owner information service did deliver one (not null if login profile just happened)
		/// before calling the "GetUpdateTokenAfterLogin ()"
		/// </summary>
		OneSearchPlusUpdateTokenResponse UpdateToken { get; }

		/// <summary>
		/// Used only for String Resources, is true if the login is profile based based otherwise false.
		/// </summary>
		bool IsLoginProfileAvailable { get; }
		
		/// <summary>
		/// simply returns the existing update token, or tries to obtain a new one in case it
		/// is not yet available or obtained explicated not obtained.
		/// </summary>
		OneSearchPlusUpdateTokenResponse ObtainNewUpdateToken ();

		/// <summary>
		/// posts an update query to acquire the query update token that points to the cached
		/// profile data to be used with the OneSearchPlus service.
		/// </summary>
		void GetUpdateTokenAfterLogin ( string username, string password, SubscriptionType subscriptionType, bool saveCredentials );

		/// <summary>
		/// Call if the user clicked Profile Login.
		/// </summary>
		void ClearLoginCredentials ();
	}
}
