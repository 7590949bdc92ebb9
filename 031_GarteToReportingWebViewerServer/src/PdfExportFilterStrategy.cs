/*
 * Turns a dictionary of short option keys sent with a PDF export request into settings on a new
 * PdfExportFilter, which becomes the base strategy's exportFilter. Before the filter is built,
 * font folders from configuration are registered with PdfExportFilter. SetWebOperationContext
 * later uses that filter's MIME type to fill in the response headers.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.IO;
using System.Web;
using GarteTo.Reporting.Export.Pdf;

namespace GarteTo.Reporting.WebViewer.Server
{
	internal class PdfExportFilterStrategy : BaseExportFilterStrategy
	{
        public PdfExportFilterStrategy(Dictionary<string, string> exportOptions)
        {
            // Runs before the filter is created and again for every strategy that is constructed.
            ConfigurePdfFilter();
            var pdfExportFilter = new PdfExportFilter();
            // With null or empty options, every filter setting keeps its default, including
            // PagesRange.
            if (exportOptions != null && exportOptions.Count > 0)
			{
				// Switch options count as true only for the exact string "1"; "true", "0" or ""
				// all give false.
				if (exportOptions.ContainsKey("acha"))
				{
					pdfExportFilter.AllowChangingDocument = OneOrZeroToBool(exportOptions["acha"]);
				}
				if (exportOptions.ContainsKey("acom"))
				{
					pdfExportFilter.AllowCommenting = OneOrZeroToBool(exportOptions["acom"]);
				}
				if (exportOptions.ContainsKey("acop"))
				{
					pdfExportFilter.AllowCopyingContent = OneOrZeroToBool(exportOptions["acop"]);
				}
				if (exportOptions.ContainsKey("apri"))
				{
					pdfExportFilter.AllowPrinting = OneOrZeroToBool(exportOptions["apri"]);
				}
				// Unlike the other keys, a missing "pr" still writes an empty range whenever any
				// option is present.
				pdfExportFilter.PagesRange = exportOptions.ContainsKey("pr") ? exportOptions["pr"] : string.Empty;
				if (exportOptions.ContainsKey("ko"))
				{
                    pdfExportFilter.KeepOriginalImageResolutionAndQuality = OneOrZeroToBool(exportOptions["ko"]);
				}
				if (exportOptions.ContainsKey("cr"))
				{
					// The seed value is overwritten by TryParse, which sets 0 on failure. The
					// guarded assignment keeps the filter's default unless the text parses, so
					// "cr"="abc" changes nothing.
					int result = pdfExportFilter.ImageResolution;
					if (int.TryParse(exportOptions["cr"], out result))
					{
						pdfExportFilter.ImageResolution = result;
					}
				}
				if (exportOptions.ContainsKey("iq"))
				{
					int result = pdfExportFilter.ImageQuality;
					if (int.TryParse(exportOptions["iq"], out result))
					{
						pdfExportFilter.ImageQuality = result;
					}
				}
				if (exportOptions.ContainsKey("co"))
				{
					pdfExportFilter.Compress = OneOrZeroToBool(exportOptions["co"]);
				}
				if (exportOptions.ContainsKey("ef"))
				{
					pdfExportFilter.EmbedFonts = OneOrZeroToBool(exportOptions["ef"]);
				}
				if (exportOptions.ContainsKey("nlh"))
				{
					// The level's value ("0" none, "1" 40-bit, "2" 128-bit, as the Silverlight
					// client sends it) or its name (as the web client formats it); any other value,
					// including an empty one, falls back to 40-bit.
					SecurityLevel level;
					pdfExportFilter.SecurityLevel = Enum.TryParse(exportOptions["nlh"], out level) ? level : SecurityLevel.Bit40;
				}
				if (exportOptions.ContainsKey("dop"))
				{
					pdfExportFilter.UserPassword = exportOptions["dop"];
				}
				if (exportOptions.ContainsKey("cpp"))
				{
					pdfExportFilter.ChangePermissionsPassword = exportOptions["cpp"];
				}
				if (exportOptions.ContainsKey("ri"))
				{
					pdfExportFilter.ReuseImage = OneOrZeroToBool(exportOptions["ri"]);
                }
                // Only the key's presence is checked, not its value. Coming after "apri", it
                // overrides it: "apri"="0" together with "forprint" still allows printing.
                if (exportOptions.ContainsKey("forprint"))
                {
                    pdfExportFilter.AllowPrinting = true;
                    pdfExportFilter.AddPrintingScript = true;
                }
            }
			exportFilter = pdfExportFilter;
		}

        /// <summary>
        /// Does nothing unless the font-factory section exists with FileMode on. Each virtual path
        /// is mapped through the current HTTP request, so that request must exist. Folders that do
        /// not exist on disk are skipped without error.
        /// </summary>
        private void ConfigurePdfFilter()
        {
            var section = ServicesConfigurationManager.FontFactoryConfigurationSection;
            if (section == null || !section.FileMode)
            {
                return;
            }
            
            foreach (FolderConfigurationElement folder in section.FontFolders)
            {
                var path = HttpContext.Current.Server.MapPath(folder.VirtualPath);
                if (Directory.Exists(path))
                {
                    PdfExportFilter.AddCustomFontFolder(path, folder.IncludeSubfolders);
                }
            }
        }

		/// <summary>
		/// A null value throws NullReferenceException.
		/// </summary>
		private bool OneOrZeroToBool(string value)
		{
			return value.Equals("1");
		}

		protected override void SetWebOperationContext(long streamLength, string documentName)
		{
			// Outside a WCF web operation, no headers are set and the call returns quietly.
			if (WebOperationContext.Current != null)
			{
                WebOperationContext.Current.OutgoingResponse.Headers.Add(contentDisposition, GetContentDisposition(documentName));
				WebOperationContext.Current.OutgoingResponse.ContentType = exportFilter.MimeType;
				WebOperationContext.Current.OutgoingResponse.ContentLength = streamLength;
			}
		}
	}
}
