/*
 * Obsolete single-method search launcher taking a query string; the attribute directs callers to
 * ISureTrackAccessor.
 */
using System;

namespace DortaTro.Interfaces.TalroRia
{
	/// <summary>
	/// Deprecated April 2013
	/// </summary>
   [Obsolete("April 2013: This interface has been superceded by ISureTrackAccessor available from the DortaTro.Interfaces.dll assembly.")]
	public interface ITalroRiaSearch
	{
		void LaunchTalroRiaSearch(string query);
	}
}
