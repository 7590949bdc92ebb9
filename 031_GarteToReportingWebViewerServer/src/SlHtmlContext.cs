/*
 * Serves as the IHtmlContext for HTML export in the web viewer by wrapping a standard HtmlContext,
 * which does the writing, indenting, bookmarks, hyperlinks and scaling. The three constructors
 * differ only in the output target handed to that context. Image and fill URLs are built to point
 * back to the report service's GetImage and GetControlFill operations, using the document id and a
 * service URL resolved from the supplied service provider. Sizes are formatted as whole pixels.
 */
using System;
using System.Drawing;
using System.Web.UI;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Html.RenderHelpers;
using GarteTo.Reporting.WebViewer.Server.Export.Html;
using System.IO;
using System.Globalization;

namespace GarteTo.Reporting.WebViewer.Server
{
	internal class SlHtmlContext : IHtmlContext
	{
		public SlHtmlContext(System.IServiceProvider serviceProvider, Stream stream, HtmlExportFilter filter, string docId)
        {
            // Each constructor must also set the decimal separator, because FormatUnits relies on
            // it.
            context = new HtmlContext(stream, filter);
            _numberFormatInfo.NumberDecimalSeparator = ".";
            this.documentId = docId;
            this._serviceProvider = serviceProvider;
        }

		public SlHtmlContext(System.IServiceProvider serviceProvider, string fileName, HtmlExportFilter filter, string docId)
		{
            context = new HtmlContext(fileName, filter);
            _numberFormatInfo.NumberDecimalSeparator = ".";
            this.documentId = docId;
            this._serviceProvider = serviceProvider;
		}

		public SlHtmlContext(System.IServiceProvider serviceProvider, TextWriter writer, HtmlExportFilter filter, string docId)
		{
            context = new HtmlContext(writer, filter);
            _numberFormatInfo.NumberDecimalSeparator = ".";
            this.documentId = docId;
            this._serviceProvider = serviceProvider;
		}


		#region IHtmlContext Members

        public string AddImage(Bitmap bitmap)
        {
            return string.Empty;
        }

        /// <summary>
        /// pageId is zero-based and the URL is one-based: pageId 0, controlId 3 gives
        /// pageNumber=1&amp;controlIndex=3.
        /// </summary>
        public string GetImageUrl(int controlId, int pageId)
        {
            string serviceUrl = GetServiceUrl();
            string imageUrl = String.Format("{0}/GetImage?documentId={1}&pageNumber={2}&controlIndex={3}",
                                            serviceUrl, documentId, pageId + 1, controlId
                                            );
            return imageUrl;
        }

        public string GetFillImageUrl(int controlId, int pageId)
        {
        	string serviceUrl = GetServiceUrl();
            string imageUrl = String.Format("{0}/GetControlFill?documentId={1}&pageNumber={2}&controlIndex={3}",
                                            serviceUrl, documentId, pageId + 1, controlId
                                            );
            return imageUrl;
        }

		/// <summary>
		/// Resolved again on every URL request and not cached. Throws InvalidOperationException
		/// when the provider has no IServiceUrlResolver.
		/// </summary>
		private string GetServiceUrl()
		{
            IServiceUrlResolver urlResolver = _serviceProvider.GetService(typeof(IServiceUrlResolver)) as IServiceUrlResolver;
			if (urlResolver == null)
			{
				throw new InvalidOperationException("Cannot retrieve IServiceUrlResolver");
			}
			return urlResolver.GetReportServiceUrl();
		}

        public void DecIndent()
        {
            context.DecIndent();
        }

        public HtmlExportFilter Filter
        {
            get { return context.Filter; }
        }

        /// <summary>
        /// Scales by the inner context's Scale and rounds down to a whole number. Value 10.7 with
        /// Scale 1.5 gives 16.05 and so "16px"; negatives round away from zero, so -0.5 gives
        /// "-1px".
        /// </summary>
        public string FormatUnits(double value)
        {
			return (Math.Floor(value*Scale)).ToString(_numberFormatInfo)+Units;
        }

        public string GetBookmark(ReportControl control)
        {
            return context.GetBookmark(control);
        }

        public string GetHyperlink(ReportControl control)
        {
            return context.GetHyperlink(control);
        }

        public void IncIndent()
        {
            context.IncIndent();
        }

        public double Scale
        {
            get { return context.Scale; }
        }

        public double ScaleValue(double value)
        {
            return context.ScaleValue(value);
        }

        public bool SupportImages
        {
            get { return true; }
        }

        public string Units
        {
            get { return "px"; }
        }

        public void WriteLine()
        {
            context.WriteLine();
        }

        public HtmlTextWriter Writer
        {
            get { return context.Writer; }
        }

        /// <summary>
        /// A plain stored value, not passed through to the wrapped context.
        /// </summary>
        public VectorRectangle CurrentControlBounds	{ get; set; }

		/// <summary>
		/// Only IFillWriter is supported, with a new FillWriter on each call. Any other type gets
		/// default(T), which is null for reference types.
		/// </summary>
		public T GetRenderHelper<T>()
		{
			if (typeof(T) == typeof(IFillWriter))
			{
				return (T)((object)(new FillWriter()));
			}
			return default(T);
		}
		#endregion

		#region Fields

        HtmlContext context;
        IServiceProvider _serviceProvider;
        string documentId = string.Empty;
    	/// <summary>
    	/// A per-instance format with "." as decimal separator, so output does not depend on the
    	/// server's culture.
    	/// </summary>
    	NumberFormatInfo _numberFormatInfo = new NumberFormatInfo();
		#endregion
	}
}
