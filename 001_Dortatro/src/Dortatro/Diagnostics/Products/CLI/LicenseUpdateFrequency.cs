/*
 * Two license update rates, with Low as the zero default.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum LicenseUpdateFrequency
	{
		Low,
		High
	}
}
