using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaTro.Interfaces.SureTrack
{
	/// <summary>
	/// Deprecated. See V3
	/// </summary>
   [Obsolete("Dec 2013: This interface has been superceded by ISureTrackAccessor3 available from the DortaTro.Interfaces.dll assembly.")]
	public interface ISureTrackAccessor2
	{
		/// <summary>
		/// This version identifies articles by int, whereas version 3 switches to string IDs.
		/// </summary>
		Control GetArticlePicker(string componentCode, string code, bool showBreadcrumb, string breadcrumbText,
			int rootArticleId, SureTrackArticleType type, Action<int> action);
		Control GetArticleViewer(string componentCode, string code, bool showBreadcrumb, string breadcrumbText, Action<int> action);
		Control GetArticleViewer(string componentCode, string code, bool showBreadcrumb, string breadcrumbText, int articleId);		
		void LaunchSureTrackSearch(string query);
		Control GetCommonReplacedPartsGraph(string componentCode, string code, bool showBreadcrumb, string breadcrumbText, bool expanded);

		/// <summary>
		/// Returns a Common Replaced Parts Graph with embedded Article Viewer.
		/// </summary>
		/// <param name="parameters">
		/// LVP handoff dictionary or equivalent for hosting Article Viewer.
		/// </param>
		/// <returns>
		/// a reference to the Common Replaced Parts Graph
		/// </returns>
		/// <exception cref="Exception">
		/// thrown on fatal, unrecoverable error
		/// </exception>
		Control GetCommonReplacedPartsGraphWithArticleViewer(Dictionary<string, object> parameters);
	}
}
