using System.Html;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	/// <summary>
	/// Makes the elements shown while a document or a page loads. The viewer tells an indicator in
	/// a page by its markup, so each kind carries its own text.
	/// </summary>
	public static class LoadingIndicator
	{
		private const string DocumentLoadingCssClass = "ssr_documentLoading";
		private const string PageLoadingCssClass = "ssr_pageLoading";

		public static Element CreateDocumentLoadingElement()
		{
			return CreateIndicator(DocumentLoadingCssClass, "Loading document...");
		}

		public static Element CreatePageLoadingElement()
		{
			return CreateIndicator(PageLoadingCssClass, "Loading page...");
		}

		private static Element CreateIndicator(string cssClass, string text)
		{
			Element indicator = Document.CreateElement("div");
			indicator.ClassName = cssClass;
			indicator.InnerHTML = text;
			return indicator;
		}
	}
}
