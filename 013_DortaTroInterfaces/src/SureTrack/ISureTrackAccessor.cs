/*
 * Obsolete SureTrack accessor that launches a search from a query string or returns a Control
 * showing the common replaced parts graph for a component code and code.
 */
using System;
using System.Windows.Forms;

namespace DortaTro.Interfaces.SureTrack
{
	/// <summary>
	/// Deprecated. See V2
	/// </summary>
   [Obsolete("Oct 2013: This interface has been superceded by ISureTrackAccessor2 available from the DortaTro.Interfaces.dll assembly.")]
	public interface ISureTrackAccessor
	{
		void LaunchSureTrackSearch(string query);
		Control GetCommonReplacedPartsGraph(string componentCode, string code);
	}
}
