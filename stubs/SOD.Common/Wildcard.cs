// Stands in for SOD.Common.Wildcard (SOD.Common library, not in the repository).
using System.Text.RegularExpressions;

namespace SOD.Common
{
	/// <summary>
	/// A file-name pattern with '*' and '?' wildcards, matched as a whole name.
	/// </summary>
	public partial class Wildcard : Regex
	{
		public Wildcard(string pattern, RegexOptions options) : base(WildcardToRegex(pattern), options)
		{
		}

		public static string WildcardToRegex(string pattern)
		{
			return "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
		}
	}
}
