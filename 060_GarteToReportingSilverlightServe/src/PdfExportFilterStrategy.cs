/*
 * PDF export strategy whose constructor turns a request's string options into settings on a
 * PdfExportFilter. Each option is applied only when its key is present, and numeric options only
 * when they parse. Every other setting keeps the filter's default, and a null dictionary keeps all
 * defaults.
 */
using System;
using System.Collections.Generic;
using GarteTo.Reporting.Export.Pdf;

namespace GarteTo.Reporting.Silverlight.Server
{
    internal class PdfExportFilterStrategy : BaseExportFilterStrategy
    {
        /// <summary>
        /// PDF download sent as an attachment with content type application/pdf. The options are
        /// those of the PDF options dialog: flags as "1" or "0", nlh the security level by its
        /// value or name (0 or None, 1 or Low40RC4, 2 or High128RC4).
        /// </summary>
        public PdfExportFilterStrategy(Dictionary<string, string> exportOptions)
        {
            PdfExportFilter filter = new PdfExportFilter();
            if (exportOptions != null)
            {
                string value;
                int number;
                if (exportOptions.TryGetValue("pr", out value))
                    filter.PagesRange = value;
                // Flags are true only for exactly "1"; any other text, including "true", sets them
                // false.
                if (exportOptions.TryGetValue("ko", out value))
                    filter.KeepOriginalImageResolutionAndQuality = value == "1";
                // cr and iq both reuse number, and a value that fails to parse leaves the property
                // untouched.
                if (exportOptions.TryGetValue("cr", out value) && int.TryParse(value, out number))
                    filter.ImageResolution = number;
                if (exportOptions.TryGetValue("iq", out value) && int.TryParse(value, out number))
                    filter.ImageQuality = number;
                if (exportOptions.TryGetValue("co", out value))
                    filter.Compress = value == "1";
                if (exportOptions.TryGetValue("ef", out value))
                    filter.EmbedFonts = value == "1";
                SecurityLevel level;
                if (exportOptions.TryGetValue("nlh", out value))
                    filter.SecurityLevel = Enum.TryParse(value, out level) ? level : SecurityLevel.Bit40;
                if (exportOptions.TryGetValue("apri", out value))
                    filter.AllowPrinting = value == "1";
                if (exportOptions.TryGetValue("acom", out value))
                    filter.AllowCommenting = value == "1";
                if (exportOptions.TryGetValue("acha", out value))
                    filter.AllowChangingDocument = value == "1";
                if (exportOptions.TryGetValue("acop", out value))
                    filter.AllowCopyingContent = value == "1";
                // Passwords are stored exactly as sent, and an empty string is assigned as well.
                if (exportOptions.TryGetValue("dop", out value))
                    filter.UserPassword = value;
                if (exportOptions.TryGetValue("cpp", out value))
                    filter.ChangePermissionsPassword = value;
                if (exportOptions.TryGetValue("ri", out value))
                    filter.ReuseImage = value == "1";
            }
            exportFilter = filter;
            contentType = "application/pdf";
        }
    } 
}
