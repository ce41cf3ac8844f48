/*
 * Bundles an authorization token, a status message and the activation credentials.
 */
namespace DortaTro.Interfaces.OAuth2Service
{
	public interface IOAuthToken
	{
		IAuthorizationToken Token { get; }
	
		OAuthStatusMessage Message { get; }

		IActivationCredentials ActivationCredentials { get; }
	}
}
