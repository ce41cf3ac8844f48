using System;

namespace DortaTro.Interfaces.OAuth2Service
{
	/// <summary>
	/// represents an oauth 2 service aware of either M1 or OneNet as partner to ask for
	/// the token. in case of M1 the service is aware at build time of the Partner being M1.
	/// Else the configuration settings allow a TokenTest if ON.
	/// </summary>
	public interface IOAuth2Service : IDisposable
	{
		/// <summary>
		/// Each call returns a token with a status message. Check Message before using Token.
		/// Dispose releases the service.
		/// </summary>
		IOAuthToken GetToken();
	}
}
