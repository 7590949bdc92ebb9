using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Xaml.Export;

namespace GarteTo.Reporting.Silverlight.Server
{
	/// <summary>
	/// The XAML export context of one page of a cached document: control images are named by
	/// "page_control" resource ids (fetched through GetImageByResourceID) or by the URL of the
	/// REST GetImage resource, and the images the export generates travel with the page.
	/// </summary>
	internal class ServiceXamlContext : IXamlContext
	{
		private readonly ReportService service;
		private readonly string documentId;
		private readonly ExportType exportType;
		private readonly Dictionary<string, byte[]> additionalResources = new Dictionary<string, byte[]>();

		public ServiceXamlContext(ReportService service, string documentId, ExportType exportType)
		{
			this.service = service;
			this.documentId = documentId;
			this.exportType = exportType;
		}

		/// <summary>
		/// The images registered while the page was exported, by resource id.
		/// </summary>
		public Dictionary<string, byte[]> AdditionalResources
		{
			get { return additionalResources; }
		}

		#region IXamlContext Members

		public string GetUrl(object resource)
		{
			ReportControl control = resource as ReportControl;
			if (control == null || control.Page == null || control.Document == null)
				return string.Empty;
			return string.Format(CultureInfo.InvariantCulture, "{0}/GetImage?id={1}&pageIndex={2}&controlIndex={3}",
				ReportService.GetResourcesUrl(), Uri.EscapeDataString(documentId),
				control.Document.Pages.IndexOf(control.Page), control.Page.Controls.IndexOf(control));
		}

		public string GetDocumentID()
		{
			return documentId;
		}

		public string GetResourceID(object resourcebox)
		{
			ReportControl control = (ReportControl)resourcebox;
			return string.Format(CultureInfo.InvariantCulture, "{0}_{1}",
				control.Document.Pages.IndexOf(control.Page), control.Page.Controls.IndexOf(control));
		}

		public ExportType ExportType
		{
			get { return exportType; }
		}

		public string RegisterAdditionalResource(Bitmap resource)
		{
			string id = "additional" + additionalResources.Count.ToString(CultureInfo.InvariantCulture);
			additionalResources.Add(id, ReportService.ToPng(resource));
			return id;
		}

		#endregion
	}
}
