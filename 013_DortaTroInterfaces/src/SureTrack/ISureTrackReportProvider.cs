using System.Xml;

namespace DortaTro.Interfaces.SureTrack
{
	/// <summary>
	/// This interface specifies the contract for obtaining SureTrack report XmlDocuments.
	/// </summary>
	public interface ISureTrackReportProvider
	{
		/// <summary>
		/// Makes a call to SureTrackWrapper to get a report for an ArticlePicker.
		/// </summary>
		/// <param name="componentCode">The relevant component code for the article specified by "code".</param>
		/// <param name="code">Typically specifies the DTC code used in Diagnostic Code Search.  However, if an article is specified, refers to the most specific article reference for the article.</param>
		/// <param name="breadcrumbText">Typically specifies the system used in Diagnostic Code Search. If an article is specified, a null or empty breadcrumb indicate that we want to show only the article and nothing else. That is, we don't want to display the software Breadcrumb.</param>
		/// <param name="type">When the result is null - Unknown
		/// When the result is Tip or Fix type of article - Article where the data is (Fix data can have Tip also)
		///	RealFix - Filter is for Fix Type
		/// RelatedFix and Miscellaneous - No filter.</param>
		/// <returns>An XmlDocument of type ArticlePicker</returns>
		XmlDocument GetArticlePickerReport(string componentCode, string code, string breadcrumbText, string rootArticleId, SureTrackArticleType type);

		/// <summary>
		/// Makes a call to SureTrackWrapper to get a report for an ArticleViewer.
		/// </summary>
		/// <param name="componentCode">The relevant component code for the article specified by "code".</param>
		/// <param name="code">Typically specifies the DTC code used in Diagnostic Code Search.  However, if an article is specified, refers to the most specific article reference for the article.</param>
		/// <returns>An XmlDocument of type ArticleViewer</returns>
		XmlDocument GetArticleReport(string componentCode, string code);

		/// <summary>
		/// Specific Article version of GetArticleReport - returns the document for the specified Article
		/// </summary>
		/// <param name="componentCode">Typically blank for explainer requests - either way, not used when the code is an articleId.</param>
		/// <param name="code">In this case code serves as the articleId.</param>
		/// <param name="articleId">ArticleId for the desired article.</param>
		/// <returns>An XmlDocument constructed from the result of calling SureTrackWrapper with ContentType SpecifiedArticle</returns>
		XmlDocument GetArticleReport(string componentCode, string code, string articleId, string breadcrumbText);

		/// <summary>
		/// Makes a call to SureTrackWrapper to get a report for a graph of Common Replaced Parts.
		/// </summary>
		/// <param name="componentCode">The relevant component code for the article specified by "code".</param>
		/// <param name="code">The DTC code used in Diagnostic Code Search.</param>
		/// <returns>An XmlDocument of type CommonReplacedParts</returns>
		XmlDocument GetCommonReplacedPartsGraphReport(string componentCode, string code);
	}
}
