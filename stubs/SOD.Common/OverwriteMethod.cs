// Stands in for SOD.Common.OverwriteMethod (SOD.Common library, not in the repository).
namespace SOD.Common
{
	/// <summary>
	/// What a copy or extraction does with files that already exist at the target.
	/// </summary>
	public enum OverwriteMethod
	{
		/// <summary>Existing files are replaced (also read-only ones).</summary>
		ReplaceAll
	}
}
