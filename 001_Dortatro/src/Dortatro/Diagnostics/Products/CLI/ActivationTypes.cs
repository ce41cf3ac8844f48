/*
 * Activation states for a license code; NotExist is the zero default.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum ActivationTypes
	{
		NotExist,
		SetForTrial,
		Evergreen
	}
}
