/*
 * Produces a CloudCredentials value from a call that takes no arguments.
 */
namespace DortaTro.Interfaces.OAuth2Service
{
	public interface ICloudAccessCodeGenerationService
	{
		CloudCredentials GenerateCloudAccessCode();
	}
}
