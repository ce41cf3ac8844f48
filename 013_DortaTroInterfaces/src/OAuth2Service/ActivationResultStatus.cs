/*
 * Device activation outcomes, with Unknown as the zero default, followed by ActivationOk and the
 * failure kinds.
 */
namespace DortaTro.Interfaces.OAuth2Service
{
	public enum ActivationResultStatus
	{
		Unknown,
		ActivationOk,
		SerialNumberNotFound,
		InvalidClientId,
		ApplicationAccountExpired,
		CompromisedCredentials,
		Expired,
		EntityApplicationRelationshipExpired
	}
}
