/*
 * License states; Unknown is zero, the value of an unassigned field.
 */
namespace Dortatro.Diagnostics.Products.CLI
{
	public enum LicenseStatus
	{
		Unknown,
		Missing,
		Corrupted,
		Untied,
		Valid
	}
}
