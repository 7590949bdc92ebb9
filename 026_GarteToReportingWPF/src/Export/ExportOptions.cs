// The Silverlight viewer (018) compiles the PDF options of this file, over its own ExportOptions.
#if !SILVERLIGHT
using System;
using System.Linq;
using GarteTo.Reporting.Export;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Reporting.Export.Excel;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.Export.Pdf;
using GarteTo.Reporting.Export.Xps;
using GarteTo.Reporting.Export.Html;
using GarteTo.Reporting.Export.Rtf;
using GarteTo.Reporting.Export.OpenXML;
using GarteTo.Reporting.Export.Tracing;
using GarteTo.Reporting.WPF.Export;
using ExcelExportFilter = GarteTo.Reporting.Export.Excel.ExcelExportFilter;
using OpenXMLExportFilter = GarteTo.Reporting.Export.OpenXML.ExcelExportFilter;
using ExportMode = GarteTo.Reporting.Export.Excel.ExportMode;
#endif

#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client.Export
#else
namespace GarteTo.Reporting.WPF.Export
#endif
{
#if !SILVERLIGHT
    /// <summary>
    /// Base for the format specific options; the filter factory picks the exporter from the
    /// concrete subclass.
    /// </summary>
    public class ExportOptions
    {
        public ExportOptions()
        {
            // PagesRange is left null here, and only PdfExportOptions sets it to an empty string.
            OpenAfter = false;
        }

        public string PagesRange { get; set; }

        public bool OpenAfter { get; set; }
    }

    /// <summary>
    /// Contains export options for reports into excel format.
    /// </summary>
    public class ExcelExportOptions : ExportOptions
    {
        /// <summary>  
        /// Gets or sets value, that specifies positioning accuracy of the resulting document. 
        /// </summary>  
            /// <value> 
            /// Accuracy has natural value from 1 to 10. The lower value the high accuracy.  
            /// </value> 
        public float Accuracy { get; set; }

        /// <summary> 
        /// Gets or sets a value that specifies the document should be exported to one sheet. 
        /// </summary>  
        public bool DocumentOnSheet { get; set; }

        /// <summary>
        /// Gets or sets a value that specifies the page should be exported to one sheet.
        /// </summary>
        public bool PagePerSheet { get; set; }

        /// <summary>
            /// Gets or sets a value that specifies the page breaks should be exported as merged cells (true)
            /// or as Excel page breaks (false).
        /// </summary>
        public bool WithoutPageBreaks { get; set; }


    }

    /// <summary>
    /// Contains export options for reports into excel(OpenXML) format.
    /// </summary>
    public class ExcelOpenXMLExportOptions : ExportOptions
    {
        /// <summary>
        /// Gets or sets a number that determines quality of image.
        /// </summary>
        /// <value>Number ranges from 0 to 100. 0 is the lowest quality, 100 is the highest. The size of resulting document depends on this value exactly as well as the image resolution.</value>
        public int PictureQuality { get; set; }

        
        /// <summary>
        /// Gets or sets a number that determines resolution of image and other pictures. Vector elements aren't affected.
        /// </summary>
        /// <value>Number is positive. Typical values are 72 and 96 which correspond to monitor resolution.</value>
        public int Resolution { get; set; }

        private SheetSplittingOptions _sheetSplittingOptions;

        /// <summary>
        /// Gets or sets an object that contains the options of page spliting to the sheets in Excel-document.
        /// This is required option now.
        /// </summary>
        public SheetSplittingOptions SheetSplittingOptions
        {
            get { return _sheetSplittingOptions; }
            set { _sheetSplittingOptions = value; }
        }

        /// <summary>
        /// Gets or  sets a value indicates, whether page delimeters are exported as merged cells
        /// allowing sizing of the document from the parser-program (true), or as page delimeters
        /// embedded into the Excel-document by its own means (false).
        /// Please use false value (default value) if you are exporting document for ms excel.
        /// </summary>
        public bool WithoutPageDelimiters { get; set; }

        /// <summary>
        /// Gets or sets a value which say, if the report will be exported as data (value =true) for 
        /// exploring tool or in visual representation. 
        /// </summary>
        public bool ExportAsData { get; set; }
    }

    /// <summary>
    /// Maps format names and option objects to exporter filters.
    /// </summary>
    internal static class ExportFiltersFactory
    {
        static PdfExportFilter CreatePdfExportFilter()
        {
            // The "as" cast yields null rather than throwing when the factory returns another
            // filter type.
            return PdfExportFilterFactory.Factory.CreateFilter() as PdfExportFilter;
        }

        static ExcelExportFilter CreateExcelExportFilter()
        {
            return ExcelExportFilterFactory.Factory.CreateFilter() as ExcelExportFilter;
        }

        static XpsExportFilter CreateXPSExportFilter()
        {
            return XpsExportFilterFactory.Factory.CreateFilter() as XpsExportFilter;
        }

        static HtmlExportFilter CreateHTMLExportFilter()
        {
            return HtmlExportFilterFactory.Factory.CreateFilter() as HtmlExportFilter;
        }

        static RtfExportFilter CreateRTFExportFilter()
        {
            return RtfExportFilterFactory.Factory.CreateFilter() as RtfExportFilter;
        }

        static OpenXMLExportFilter CreateOpenXMLExportFilter()
        {
            return OpenXMLExportFilterFactory.Factory.CreateFilter() as OpenXMLExportFilter;
        }

        /// <summary>
        /// Matching ignores case, so "PDF" and "pdf" pick the same filter; an unknown name returns
        /// null and a null name throws.
        /// </summary>
        public static ExportFilter CreateExportFilter(string name)
        {
            switch (name.ToLower())
            {
                case "excel":
                    return CreateExcelExportFilter();
                case "pdf":
                    return CreatePdfExportFilter();
                case "html":
                    return CreateHTMLExportFilter();
                case "rtf":
                    return CreateRTFExportFilter();
                case "xps":
                    return CreateXPSExportFilter();
                // "xlsx" selects the OpenXML filter, while "excel" selects the other Excel filter.
                case "xlsx":
                    return CreateOpenXMLExportFilter();
                default: return null;
            }
        }

        /// <summary>
        /// Unknown option types, and null, return null rather than throwing.
        /// </summary>
        public static ExportFilter CreateExportFilter(ExportOptions options)
        {
            // Each branch tests an exact option class, and the classes do not derive from one
            // another, so the order of the tests does not matter.
            if (options is ExcelExportOptions)
            {
                ExcelExportFilter filter = CreateExcelExportFilter();
                AssignExcelOptions(filter, options as ExcelExportOptions);
                return filter;
            }
            else if (options is PdfExportOptions)
            {
                PdfExportFilter filter = CreatePdfExportFilter();
                AssignPdfOptions(filter, options as PdfExportOptions);
                return filter;
            }
            else if (options is ExcelOpenXMLExportOptions)
            {
                OpenXMLExportFilter filter = CreateOpenXMLExportFilter();
                AssignExcelOpenXMLOptions(filter, options as ExcelOpenXMLExportOptions);
                return filter;
            }
            return null;
        }

        private static void AssignExcelOpenXMLOptions(OpenXMLExportFilter filter, ExcelOpenXMLExportOptions excelOpenXMLExportOptions)
        {
            filter.PagesRange = excelOpenXMLExportOptions.PagesRange;
            // SheetSplittingOptions is passed on without a check and may still be null.
            filter.SplitSettings = excelOpenXMLExportOptions.SheetSplittingOptions;
            filter.PictureQuality = excelOpenXMLExportOptions.PictureQuality;
            filter.Resolution = excelOpenXMLExportOptions.Resolution;
            filter.ExportWithoutPageDelimeters = excelOpenXMLExportOptions.WithoutPageDelimiters;
            filter.ExportAsData = excelOpenXMLExportOptions.ExportAsData;
            filter.OpenAfter = excelOpenXMLExportOptions.OpenAfter;
        }

        /// <summary>
        /// PagePerSheet and OpenAfter are not copied, so only DocumentOnSheet picks the mode: false
        /// gives one sheet per page.
        /// </summary>
        private static void AssignExcelOptions(ExcelExportFilter filter, ExcelExportOptions options)
        {
            filter.Accuracy = options.Accuracy;
            filter.ExportMode = options.DocumentOnSheet ? ExportMode.OnSheet : ExportMode.SheetPerPage;
            filter.PagesRange = options.PagesRange;
            filter.WithoutPageBreaks = options.WithoutPageBreaks;
        }

        private static void AssignPdfOptions(PdfExportFilter filter, PdfExportOptions options)
        {
            filter.AllowChangingDocument = options.AllowChangingDocument;
            filter.AllowCommenting = options.AllowCommenting;
            filter.AllowCopyingContent = options.AllowCopyingContent;
            filter.AllowPrinting = options.AllowPrinting;
            filter.ChangePermissionsPassword = options.ChangePermissionsPassword;
            filter.Compress = options.Compress;
            filter.OpenAfter = options.OpenAfter;
            filter.EmbedFonts = options.EmbedFonts;
            filter.EmbedPrivateCharacters = options.EmbedPrivateCharacters;
            filter.ImageQuality = options.ImageQuality;
            filter.ImageResolution = options.ImageResolution;
            filter.KeepOriginalImageResolutionAndQuality = options.KeepOriginalImageResolutionAndQuality;
            filter.PagesRange = options.PagesRange;
            filter.ReuseImage = options.ReuseImage;
            // The two SecurityLevel enums are matched by member name, so Enum.Parse throws if a
            // name exists only in the WPF enum.
            filter.SecurityLevel = (GarteTo.Reporting.Export.Pdf.SecurityLevel)Enum.Parse(typeof(GarteTo.Reporting.Export.Pdf.SecurityLevel), options.SecurityLevel.ToString());
            filter.UserPassword = options.UserPassword;
        }

        /// <summary>
        /// This is the reverse of the name switch above; an unknown type name gives an empty
        /// string.
        /// </summary>
        internal static string GetFilterName(string filterTypeName)
        {
            switch (filterTypeName)
            {
                case "GarteTo.Reporting.Export.Pdf.PdfExportFilter":
                    return "pdf";
                case "GarteTo.Reporting.Export.Excel.ExcelExportFilter":
                    return "excel";
                case "GarteTo.Reporting.Export.Xps.XpsExportFilter":
                    return "xps";
                case "GarteTo.Reporting.Export.Html.HtmlExportFilter":
                    return "html";
                case "GarteTo.Reporting.Export.Rtf.RtfExportFilter":
                    return "rtf";
                // The OpenXML Excel filter differs from the other Excel filter only in its
                // namespace, so full type names are needed here.
                case "GarteTo.Reporting.Export.OpenXML.ExcelExportFilter":
                    return "xlsx";
            }
            return String.Empty;
        }
    }
#endif

    /// <summary>
    /// Contains export options for reports into pdf format.
    /// </summary>
    public class PdfExportOptions : ExportOptions
    {
        /// <summary>
        /// Gets or sets whether to embed fonts in a resulting document.
        /// </summary>
        /// <value>Default value is true. Set this property to false to minimize a size of resulting document.</value>
        public bool EmbedFonts { get; set; }
        
        /// <summary>
        /// Gets or sets whether to compress a resulting document.
        /// </summary>
        /// <value>Default value is true. Set this property to false speed up the generating of a resulting document.</value>
        public bool Compress { get; set; }
        
        /// <summary>
        /// Gets or sets whether to keep original Image-resolution and Image-quality.
        /// </summary>
        /// <value>Default value is true. To reduce the size of a resulting document set it to false, and specify new values of images quality and resolution.</value>
        public bool KeepOriginalImageResolutionAndQuality { get; set; }
        
        /// <summary>
        /// Gets or sets a number that determines resolution of image and other pictures. Vector elements aren't affected.
        /// </summary>
        /// <value>Number is positive. Typical values are 72 and 96 which correspond to monitor resolution.</value>
        public int ImageResolution { get; set; }
        
        /// <summary>
        /// Gets or sets whether to embed private characters into resulting document. Usually it means private fonts.
        /// </summary>
        public bool EmbedPrivateCharacters { get; set; }
      
        /// <summary>
        /// Gets or sets a number that determines quality of image.
        /// </summary>
        /// <value>Number ranges from 0 to 100. 0 is the lowest quality, 100 is the highest. The size of resulting document depends on this value exactly as well as the image resolution.</value>
        public int ImageQuality { get; set; }
        
        /// <summary>
        /// Gets or sets a level of security.
        /// </summary>
        /// <value>Default value is none.</value>
        public SecurityLevel SecurityLevel { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether printing is allowed at resulting document.
        /// </summary>
        /// <value>Works only if <see cref="SecurityLevel"/> is not equal to <see cref="Export.SecurityLevel.None"/></value>
        public bool AllowPrinting { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether commenting is allowed at resulting document.
        /// </summary>
        /// <value>Works only if <see cref="SecurityLevel"/> is not equal to <see cref="Export.SecurityLevel.None"/></value>
        public bool AllowCommenting { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether chanding of resulting document is allowed.
        /// </summary>
        /// <value>Works only if <see cref="SecurityLevel"/> is not equal to <see cref="Export.SecurityLevel.None"/></value>
        public bool AllowChangingDocument { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether copying of resulting document contents is allowed.
        /// </summary>
        /// <value>Works only if <see cref="SecurityLevel"/> is not equal to <see cref="Export.SecurityLevel.None"/></value>
        public bool AllowCopyingContent { get; set; }
        
        /// <summary>
        /// Gets or sets password for opening a protected resulting document.
        /// </summary>
        /// <value>Works if <see cref="SecurityLevel"/> is not equal to <see cref="Export.SecurityLevel.None"/>. 
        /// If it is set to null or empty, a protected resulting document is opened in user-mode according to
        /// the rights that are specified in <see cref="SecurityLevel"/></value>
        public string UserPassword { get; set; }
        
        /// <summary>
        /// Gets or sets the password of Owner for granting "Allow" <see cref="SecurityLevel"/>.
        /// </summary>
        /// <value>Works if <see cref="SecurityLevel"/> is not equal to <see cref="Export.SecurityLevel.None"/>. </value>
        /// If this property is set, only the owner of Report can grant the required <see cref="SecurityLevel"/>
        /// <exception cref="GarteTo.Reporting.Export.ExportException">If wrong Owner-password is set (empty or null),
        /// then the ExportException is thrown after Report.Export call</exception>
        public string ChangePermissionsPassword { get; set; }
        
        /// <summary>
        /// Optimize the size of an generated document by eliminating the multiple pictures. 
        /// Can reduce the resulting document size in several times.
        /// </summary>
        /// <remarks>Effects only on images without alphachannel and masks.</remarks>
        public bool ReuseImage { get; set; }

        // default options values
        public PdfExportOptions()
        {
            EmbedFonts = true;
            Compress = true;
            // An empty range is stored as given; how the filter reads it is decided there.
            PagesRange = "";
            KeepOriginalImageResolutionAndQuality = true;
            ImageResolution = 96;
            EmbedPrivateCharacters = true;
            ImageQuality = 75;
            // With SecurityLevel None the Allow flags and passwords below have no effect, as their
            // own comments say.
            SecurityLevel = SecurityLevel.None;
            AllowPrinting = false;
            AllowCommenting = false;
            AllowCopyingContent = false;
            AllowChangingDocument = false;
            ReuseImage = true;
        }
    }
}
