using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaTro.Interfaces.SureTrack
{
	/// <summary>
	/// Deprecated. See ISureTrackDataServiceProvider &amp; ITalroRiaSearch2
	/// </summary>
   [Obsolete("Mar 2015: This interface has been superceded by ISureTrackDataServiceProvider and ITalroRiaSearch2 available from the DortaTro.Interfaces.dll assembly.")]
	public interface ISureTrackAccessor3
   {
      /// <summary>
      /// Article IDs and the callback argument are strings in this version.
      /// </summary>
      Control GetArticlePicker(
			string componentCode,
			string code,
			bool showBreadcrumb,
			string breadcrumbText,
			string rootArticleId,
			SureTrackArticleType type,
			Action<string> action
		);

		Control GetArticleViewer(
			string componentCode,
			string code,
			bool showBreadcrumb,
			string breadcrumbText,
			Action<string> action
		);

		Control GetArticleViewer(
			string componentCode,
			string code,
			bool showBreadcrumb,
			string breadcrumbText,
			string articleId
		);

      void LaunchSureTrackSearch(string query);

      /// <summary>
      /// The expanded flag sets the graph's starting state.
      /// </summary>
      Control GetCommonReplacedPartsGraph(
         string componentCode,
         string code,
         bool showBreadcrumb,
         string breadcrumbText,
         bool expanded
		);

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
