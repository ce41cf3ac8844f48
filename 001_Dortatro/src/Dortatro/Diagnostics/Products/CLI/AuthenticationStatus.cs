/*
 * Authentication results; Denied is member zero, the value of an unset field.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum AuthenticationStatus
	{
		Denied,
		GrantedDevelopmentAccess,
		Granted
	}
}
