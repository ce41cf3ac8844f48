using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaTro.Interfaces.SureTrack
{
	/// <summary>
	/// Service Provider for SureTrackDataService
	/// Create a list of \Interfaces\SureTrack\ISureTrackDataServiceProvider.cs
	/// </summary>
	public interface ISureTrackDataServiceProvider
	{
		/// <summary>
		/// Gets the Windows Forms article picker and sets the specified action callback on article picker article node item clicks
		/// </summary>
		/// <param name="componentCode">The relevant component code for the article specified by "code".</param>
		/// <param name="code">Typically specifies the DTC code used in Diagnostic Code Search.  However, if an article is specified, refers to the most specific article reference for the article.</param>
		/// <param name="system">The IDS system name.</param>
		/// <param name="showBreadcrumb">True to show breadcrumb for the article.  Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="breadcrumbText">A string representing that articles breadcrumb.  Pass in empty string if <paramref name="showBreadcrumb"/> is false. Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="type">When the result is null - Unknown
		/// When the result is Tip or Fix type of article - Article where the data is (Fix data can have Tip also)
		///	RealFix - Filter is for Fix Type
		/// RelatedFix and Miscellaneous - No filter.</param>
		/// <param name="action">What to do when an article list item is selected</param>
		/// <returns>The windows forms article picker with the article node action callback set</returns>
		Control GetArticlePicker(string componentCode, string code, string system, bool showBreadcrumb,
								 string breadcrumbText, string rootArticleId, SureTrackArticleType type,
								 Action<string> action);

		/// <summary>
		/// Gets the Windows Forms article viewer and sets the specified action callback for article link callbacks
		/// </summary>
		/// <param name="componentCode">The relevant component code for the article specified by "code".</param>
		/// <param name="code">Typically specifies the DTC code used in Diagnostic Code Search.  However, if an article is specified, refers to the most specific article reference for the article. For code explainers, this represents the specific explainer to show.</param>
		/// <param name="system">The IDS system name.</param>
		/// <param name="showBreadcrumb">True to show breadcrumb for the article.  Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="breadcrumbText">A string representing that articles breadcrumb.  Pass in empty string if <paramref name="showBreadcrumb"/> is false. Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="action">What to do when an article viewer Uri link is clicked</param>
		/// <returns>The windows forms article viewer with the action callback set</returns>
		Control GetArticleViewer(string componentCode, string code, string system, bool showBreadcrumb,
								 string breadcrumbText, Action<string> action);

		/// <summary>
		/// Gets the Windows Forms article viewer and sets the specified action callback for article link callbacks.
		/// <para>Note: This version of GetArticleViewer will retrieve the article specified by articleId, and thus bypass
		/// any search affinity convention that uses the component, code and system.</para>
		/// </summary>
		/// <param name="componentCode">The relevant component code for the article specified by "code".</param>
		/// <param name="code">Typically specifies the DTC code used in Diagnostic Code Search.  However, if an article is specified, refers to the most specific article reference for the article. For code explainers, this represents the specific explainer to show.</param>
		/// <param name="system">The IDS system name.</param>
		/// <param name="showBreadcrumb">True to show breadcrumb for the article.  Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="breadcrumbText">A string representing that articles breadcrumb.  Pass in empty string if <paramref name="showBreadcrumb"/> is false. Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="articleId">The unique article Id of the article to retrieve and display. Empty or null
		/// indicates the component, code, and system should be used to determine the most appropriate article to display.</param>
		/// <returns>The windows forms article viewer with the action callback set</returns>
		Control GetArticleViewer(string componentCode, string code, string system, bool showBreadcrumb,
								 string breadcrumbText, string articleId);

		/// <summary>
		/// Gets the common replaced parts graph.
		/// </summary>
		/// <remarks>
		/// This method is used in two cases:
		/// From the Code View Screen Secondary (CodeViewRelatedFixesView).
		/// From a code on the Realfix Chapter screen (CodeViewDerivedFixesView).
		/// </remarks>
		/// <param name="componentCode">The relevant component code for the graph specified by "code".</param>
		/// <param name="code">The DTC code used in Diagnostic Code Search.</param>
		/// <param name="showBreadcrumb">True to show breadcrumb for the article.  Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="breadcrumbText">A string representing that articles breadcrumb.  Pass in empty string if <paramref name="showBreadcrumb"/> is false. Note: this facility may return null for short/abbreviated versions of articles.</param>
		/// <param name="showTitleIcon">set to true to show the title icon</param>
		/// <param name="expanded">set to true to have the graph expanded</param>
		/// <returns>System.Windows.Forms.Control if there is a graph to display, otherwise returns null</returns>
		Control GetCommonReplacedPartsGraph(string componentCode, string code, bool showBreadcrumb, string breadcrumbText,
											bool showTitleIcon, bool expanded);

		/// <summary>
		/// Replaces common replaced parts list item with an article viewer.  Maintains breadcrumbs.
		/// </summary>
		/// <param name="parameters">
		/// Required named parameters: 
		/// 1. BreadCrumbs as a string.
		/// 2. ComponentCode as a string.
		/// 3. Code as a string.
		/// 4. System as a string.
		/// </param>
		Control GetCommonReplacedPartsGraphWithArticleViewer(Dictionary<string, object> parameters);
	}
}
