/*
 * Nag codes numbered from one, so zero names no member.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum NagIdentifier
	{
		NoCode = 1,
		OnTrial
	}
}
