/*
 * An access token with its type, scope, response message and UTC expiry time.
 */
using System;

namespace DortaTro.Interfaces.OAuth2Service
{
	public interface IAuthorizationToken
	{
		DateTime ExpiryDateUtc { get; }
		string AccessToken { get; }
		string TokenType { get; }
		string Scope { get; }
		string ResponseMessage { get; }
	}
}
