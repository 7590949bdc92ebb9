using System;
using System.ComponentModel;
using GarteTo.Reporting.Export;
using CsvExport=GarteTo.Reporting.Export.Csv;
using ExcelExport=GarteTo.Reporting.Export.Excel;
using HtmlExport=GarteTo.Reporting.Export.Html;
using PdfExport=GarteTo.Reporting.Export.Pdf;
using RtfExport=GarteTo.Reporting.Export.Rtf;

namespace GarteTo.Reporting.Web
{
    /// <summary>
    /// The abstract base class for the filter settings. 
    /// </summary>
    public abstract class ExportSettings
    {
        /// <summary>
        /// When implemented in a derived class initializes the <see cref="ExportFilter" /> with report export
        /// settings that correspond to the derived class.
        /// </summary>
        /// <param name="filter">The export filter.</param>
        public abstract void SetExportSettings(ExportFilter filter);

        /// <summary>
        /// Constructs the instance of the <see cref="ExportSettings" /> class.
        /// </summary>
        protected ExportSettings()
        {
        }
    }

    /// <summary>
    /// Contains the settings that correspond to the Csv export filter.
    /// </summary>
    public class CsvExportSettings : ExportSettings
    {
        #region Encoding

        /// <summary>
        /// Gets or sets the character encoding of the resulting document.
        /// </summary>
        /// <value>The character encoding of the resulting document.</value>
        [
        DefaultValue(typeof(System.Text.Encoding), "Default"),
        Category("Filter Options"),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        NotifyParentProperty(true)
        ]
        public System.Text.Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        #endregion
        #region Separator

        /// <summary>
        /// Gets or sets the separator character.
        /// </summary>
        /// <value>The separator character.</value>
        [
        DefaultValue(";"),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        #endregion
        #region ExportMode

        /// <summary>
        /// Gets or sets the type of export (DataOnly or TextObjectsOnly).
        /// </summary>
        /// <value>The type of export.</value>
        [
        DefaultValue(CsvExport.ExportMode.DataOnly),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public CsvExport.ExportMode ExportMode
        {
            get { return exportMode; }
            set { exportMode = value; }
        }

        #endregion

        #region ToString()

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Encoding is left out of this text, so two settings objects that differ only in
            // encoding print the same.
            return "[ExportMode=" + ExportMode + ";Separator=\"" + Separator + "\"]";
        }

        #endregion
        #region Methods

        /// <summary>
        /// Initializes the <see cref="ExportFilter" /> with report export
        /// settings that correspond to the Csv file format.
        /// </summary>
        /// <param name="filter">The export filter.</param>
        public override void SetExportSettings(ExportFilter filter)
        {
            // Each settings class accepts only its own filter type; a filter of any other type, or
            // null, makes the cast yield null and leads to the ArgumentException below.
            CsvExport.CsvExportFilter csvFilter = filter as CsvExport.CsvExportFilter;
            if (csvFilter == null) throw new ArgumentException();
            // The encoding, mode and separator are copied as they stand, with no checks, so a null
            // encoding or an empty separator reaches the filter unchanged.
            csvFilter.Encoding = Encoding;
            csvFilter.ExportMode = ExportMode;
            csvFilter.Separator = Separator;
        }

        #endregion
        #region Fields

        /// <summary>
        /// No initializer here, so the mode starts at the enum's zero value; the DefaultValue
        /// attribute names DataOnly, and the two agree only if DataOnly is that zero value.
        /// </summary>
        private CsvExport.ExportMode exportMode;
        /// <summary>
        /// Encoding.Default is the machine's ANSI code page, so the same settings can produce
        /// different bytes on servers with different regional settings. The DefaultValue attribute
        /// names the same static property so the designer treats this value as unchanged.
        /// </summary>
        private System.Text.Encoding encoding = System.Text.Encoding.Default;
        /// <summary>
        /// Kept equal to the DefaultValue attribute so the designer does not persist a separator
        /// the user never changed.
        /// </summary>
        private string separator = ";";

        #endregion
    }

    /// <summary>
    /// Contains the settings that correspond to the Excel export filter.
    /// </summary>
    public class ExcelExportSettings : ExportSettings
    {
        #region Accuracy

        /// <summary>
        /// Gets or sets the accuracy of aligning report objects.
        /// </summary>
        /// <value>The accuracy of aligning report objects.</value>
        [
        DefaultValue(10f),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public float Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        #endregion
        #region ExportMode

        /// <summary>
        /// Gets or sets a value indicating whether to export the data only or text objects only.
        /// </summary>
        /// <value>The type of export.</value>
        [
        DefaultValue(ExcelExport.ExportMode.TextObjectsOnly),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public ExcelExport.ExportMode ExportMode
        {
            get { return exportMode; }
            set { exportMode = value; }
        }

        #endregion

        #region ToString()

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "[Accuracy=" + Accuracy + ";ExportMode=" + ExportMode + "]";
        }

        #endregion
        #region Methods

        /// <summary>
        /// Initializes the <see cref="ExportFilter" /> with report export
        /// settings that correspond to the Excel file format.
        /// </summary>
        /// <param name="filter">The export filter.</param>
        public override void SetExportSettings(ExportFilter filter)
        {
            // Throws ArgumentException for null or for any filter that is not an
            // ExcelExportFilter.
            ExcelExport.ExcelExportFilter excelFilter = filter as ExcelExport.ExcelExportFilter;
            if (excelFilter == null) throw new ArgumentException();
            excelFilter.Accuracy = Accuracy;
            excelFilter.ExportMode = ExportMode;
        }

        #endregion
        #region Fields

        /// <summary>
        /// Field initializers here must match the DefaultValue attributes above; if they drift
        /// apart, the designer writes or omits values wrongly.
        /// </summary>
        private float accuracy = 10f;
        private ExcelExport.ExportMode exportMode = ExcelExport.ExportMode.TextObjectsOnly;

        #endregion
    }

    /// <summary>
    /// Contains the settings that correspond to the Html export filter.
    /// </summary>
    public sealed class HtmlExportSettings : ExportSettings
    {
        #region ResultType

        /// <summary>
        /// Gets or sets a value indicating whether the inner or outer part of the body
        /// will be exported.
        /// </summary>
        /// <value>A value indicating whether the inner or outer part of the body
        /// will be exported.</value>
        [
        DefaultValue(HtmlExport.ResultType.InnerPart),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public HtmlExport.ResultType ResultType
        {
            get { return resultType; }
            set { resultType = value; }
        }

        #endregion
        #region ExportMode

        /// <summary>
        /// Gets or sets a value indicating whether to export the data only or text objects only.
        /// </summary>
        /// <value>The type of export.</value>
        [
        DefaultValue(HtmlExport.ExportMode.TextObjectsOnly),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public HtmlExport.ExportMode ExportMode
        {
            get { return exportMode; }
            set { exportMode = value; }
        }

        #endregion
        #region Formatting

        /// <summary>
        /// Gets or sets the way of formatting the global style.
        /// </summary>
        /// <value>The way of formatting the global style.</value>
        [
        DefaultValue(HtmlExport.Formatting.GlobalStyle),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public HtmlExport.Formatting Formatting
        {
            get { return formatting; }
            set { formatting = value; }
        }

        #endregion
        #region ImagesResolution

        /// <summary>
        /// Gets or sets the resolution (pixels per inch) of images in the resulting document.
        /// Default value is 96 pixels per inch.
        /// </summary>
        /// <value>The resolution of images in the resulting document.</value>
        [
        DefaultValue(96),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public int ImagesResolution
        {
            get { return imagesResolution; }
            set { imagesResolution = value; }
        }

        #endregion
        #region TextObjectOnly

        /// <summary>
        /// Gets or sets a value indicating whether to export all objects, not only
        /// the TextObject derived ones.
        /// </summary>
        /// <value>A value indicating whether to export all objects.</value>
        [
        DefaultValue(false),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool TextObjectOnly
        {
            get { return textObjectOnly; }
            set { textObjectOnly = value; }
        }

        #endregion
        #region InsertHyperLinks

        /// <summary>
        /// Gets or sets a value indicating whether to insert hiperlinks to the current document.
        /// </summary>
        /// <value><see langword="true" /> if insert hiperlinks to the
        /// current document, otherwise <see langword="false" />.</value>
        [
        DefaultValue(true),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool InsertHyperLinks
        {
            get { return insertHyperLinks; }
            set { insertHyperLinks = value; }
        }

        #endregion
        #region ReplaceWhiteSpaceWithNBSP

        /// <summary>
        /// Gets or sets a value indicating whether to insert non-breaking space tags
        /// ( <c>&nbsp;</c> ) instead of regular spaces.
        /// </summary>
        /// <value><see langword="true" /> if insert non-breaking space tags
        /// instead of regular spaces, otherwise <see langword="false" />.</value>
        [
        DefaultValue(false),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool ReplaceWhiteSpaceWithNBSP
        {
            get { return replaceWhiteSpaceWithNBSP; }
            set { replaceWhiteSpaceWithNBSP = value; }
        }

        #endregion
        #region PreserveLineBreaks

        /// <summary>
        /// Gets or sets a value indicating whether to preserve line breaks that differ from the <c>&lt;br&gt;</c>
        /// tag in certain type of reports.
        /// </summary>
        /// <value><see langword="true" /> if preserve line breaks that differ from the <c>&lt;br&gt;</c>
        /// tag in certain type of reports, otherwise <see langword="false" />.</value>
        [
        DefaultValue(true),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool PreserveLineBreaks
        {
            get { return preserveLineBreaks; }
            set { preserveLineBreaks = value; }
        }

        #endregion
        #region PreserveBlankCells

        /// <summary>
        /// Gets or sets a value indicating whether to preserve blank cells. 
        /// </summary>
        /// <value><see langword="true" /> to preserve blank cells, otherwise <see langword="false" />.</value>
        [
        DefaultValue(true),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool PreserveBlankCells
        {
            get { return preserveBlankCells; }
            set { preserveBlankCells = value; }
        }

        #endregion
        #region PreserveOriginalSizes

        /// <summary>
        /// Gets or sets a value indicating whether to preserve the original size of the report objects.
        /// </summary>
        /// <value><see langword="true" /> to preserve the original size, otherwise <see langword="false" />.</value>
        [
        DefaultValue(true),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool PreserveOriginalSizes
        {
            get { return preserveOriginalSizes; }
            set { preserveOriginalSizes = value; }
        }

        #endregion
        #region IgnoreFonts

        /// <summary>
        /// Gets or sets a value indicating whether to ignore the font settings in the resulting document.
        /// </summary>
        /// <value><see langword="true" /> if ignore the font settings,
        /// otherwise <see langword="false" />.</value>
        [
        DefaultValue(false),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool IgnoreFonts
        {
            get { return ignoreFonts; }
            set { ignoreFonts = value; }
        }

        #endregion
        #region IgnoreFills

        /// <summary>
        /// Gets or sets a value indicating whether to ignore the fill settings in the resulting document.
        /// </summary>
        /// <value><see langword="true" /> if ignore the fill settings,
        /// otherwise <see langword="false" />.</value>
        [
        DefaultValue(false),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool IgnoreFills
        {
            get { return ignoreFills; }
            set { ignoreFills = value; }
        }

        #endregion
        #region IgnoreBorders

        /// <summary>
        /// Gets or sets a value indicating whether to ignore the border settings in the resulting document.
        /// </summary>
        /// <value><see langword="true" /> if ignore the border settings,
        /// otherwise <see langword="false" />.</value>
        [
        DefaultValue(false),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool IgnoreBorders
        {
            get { return ignoreBorders; }
            set { ignoreBorders = value; }
        }

        #endregion
        #region IgnoreTextAlignment

        /// <summary>
        /// Gets or sets a value indicating whether to ignore the text alignment settings in the resulting document.
        /// </summary>
        /// <value><see langword="true" /> if ignore the text alignment settings,
        /// otherwise <see langword="false" />.</value>
        [
        DefaultValue(false),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool IgnoreTextAlignment
        {
            get { return ignoreTextAlignment; }
            set { ignoreTextAlignment = value; }
        }

        #endregion
        #region Accuracy

        /// <summary>
        /// Gets or sets the accuracy of aligning report objects.
        /// </summary>
        /// <value>The accuracy of aligning report objects.</value>
        [
        DefaultValue(10),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public int Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        #endregion

        #region ToString()

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return 
                "[Accuracy=" + Accuracy +
                ";ExportMode=" + ExportMode + 
                ";Formatting=" + Formatting +
                ";IgnoreBorders=" + IgnoreBorders +
                ";IgnoreFills=" + IgnoreFills +
                ";IgnoreFonts=" + IgnoreFonts +
                ";IgnoreTextAlignment=" + IgnoreTextAlignment +
                ";ImageResolution=" + ImagesResolution +
                ";InsertHyperLinks=" + InsertHyperLinks +
                ";PreserveBlankCells=" + PreserveBlankCells +
                ";PreserveLineBreaks=" + PreserveLineBreaks +
                ";PreserveOriginalSizes=" + PreserveOriginalSizes +
                ";ReplaceWhiteSpaceWithNBSP=" + ReplaceWhiteSpaceWithNBSP +
                ";ResultType=" + ResultType +
                ";TextObjectOnly=" + TextObjectOnly +
                "]";
        }

        #endregion
        #region Methods

        /// <summary>
        /// Initializes the <see cref="ExportFilter" /> with report export
        /// settings that correspond to the Html file format.
        /// </summary>
        /// <param name="filter">The export filter.</param>
        public override void SetExportSettings(ExportFilter filter)
        {
            // Throws ArgumentException for null or for any filter that is not an HtmlExportFilter;
            // all fifteen options are then copied across in one pass.
            HtmlExport.HtmlExportFilter htmlFilter = filter as HtmlExport.HtmlExportFilter;
            if (htmlFilter == null) throw new ArgumentException();
            htmlFilter.Accuracy = Accuracy;
            htmlFilter.ExportMode = ExportMode;
            htmlFilter.Formatting = Formatting;
            htmlFilter.IgnoreBorders = IgnoreBorders;
            htmlFilter.IgnoreFills = IgnoreFills;
            htmlFilter.IgnoreFonts = IgnoreFonts;
            htmlFilter.IgnoreTextAlignment = IgnoreTextAlignment;
            htmlFilter.ImagesResolution = ImagesResolution;
            htmlFilter.InsertHyperLinks = InsertHyperLinks;
            htmlFilter.PreserveBlankCells = PreserveBlankCells;
            htmlFilter.PreserveLineBreaks = PreserveLineBreaks;
            htmlFilter.PreserveOriginalSizes = PreserveOriginalSizes;
            htmlFilter.ReplaceWhiteSpaceWithNBSP = ReplaceWhiteSpaceWithNBSP;
            htmlFilter.ResultType = ResultType;
            htmlFilter.TextObjectOnly = TextObjectOnly;
        }

        #endregion
        #region Fields

        /// <summary>
        /// No initializer, so the result type starts at the enum's zero value; the DefaultValue
        /// attribute names InnerPart, and the two agree only if InnerPart is that zero value.
        /// </summary>
        private HtmlExport.ResultType resultType;
        /// <summary>
        /// These booleans start false, matching their DefaultValue(false) attributes.
        /// </summary>
        private bool textObjectOnly;
        private bool replaceWhiteSpaceWithNBSP;
        private bool ignoreFonts;
        private bool ignoreFills;
        private bool ignoreBorders;
        private bool ignoreTextAlignment;
        private HtmlExport.ExportMode exportMode = HtmlExport.ExportMode.TextObjectsOnly;
        private HtmlExport.Formatting formatting = HtmlExport.Formatting.GlobalStyle;
        /// <summary>
        /// 96 matches the DefaultValue attribute; the value is passed to the filter without any
        /// range check.
        /// </summary>
        private int imagesResolution = 96;
        private bool insertHyperLinks = true;
        private bool preserveLineBreaks = true;
        private bool preserveBlankCells = true;
        private bool preserveOriginalSizes = true;

        /// <summary>
        /// Here Accuracy is an int, while the Excel and Rtf settings hold it as a float with the
        /// same default of 10.
        /// </summary>
        private int accuracy = 10;

        #endregion
    }

    /// <summary>
    /// Contains the settings that correspond to the Pdf export filter.
    /// </summary>
    public class PdfExportSettings : ExportSettings
    {
        #region EmbedPrivateCharacters

        /// <summary>
        /// Gets or sets a value indicating whether to embed all characters used in the document 
        /// in the subset object regardless of whether the character is used in the text or not.
        /// </summary>
        /// <value><see langword="true" /> to embed all characters used in the document 
        /// in the subset object regardless of whether the character is used in
        /// the text or not; otherwise <see langword="false" />.</value>
        [
        DefaultValue(true),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool EmbedPrivateCharacters
        {
            get { return embedPrivateCharacters; }
            set { embedPrivateCharacters = value; }
        }

        #endregion
        #region KeepOriginalImageResolutionAndQuality

        /// <summary>
        /// Gets or sets a value indicating whether to retain the original images resolution and quality.
        /// </summary>
        /// <value><see langword="true" /> if retain the original images resolution and quality,
        /// otherwise <see langword="false" />.</value>
        [
        DefaultValue(true),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool KeepOriginalImageResolutionAndQuality
        {
            get { return keepOriginalImageResolutionAndQuality; }
            set { keepOriginalImageResolutionAndQuality = value; }
        }

        #endregion
        #region ImageResolution

        /// <summary>
        /// Gets or sets the resolution (pixels per inch) of images in the resulting document.
        /// Default is 96 pixels per inch.
        /// </summary>
        /// <value>The resolution of the images in the resulting document.</value>
        [
        DefaultValue(96),
        Category("Filter Options"),
        NotifyParentProperty(true),
        ]
        public int ImageResolution
        {
            get { return imageResolution; }
            set { imageResolution = value; }
        }

        #endregion
        #region ImageQuality

        /// <summary>
        /// Gets or sets the JPEG image quality. The value must be between 1 and 100.
        /// </summary>
        /// <value>The JPEG image quality.</value>
        [
        DefaultValue(75),
        Category("Filter Options"),
        NotifyParentProperty(true),
        ]
        public int ImageQuality
        {
            get { return imageQuality; }
            set { imageQuality = value; }
        }

        #endregion
        #region EmbedFonts

        /// <summary>
        /// Gets or sets a value indicating whether to embed fonts in the document.
        /// </summary>
        /// <value><see langword="true" /> if embed fonts in the document,
        /// otherwise <see langword="false" />.</value>
        [
        DefaultValue(true),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool EmbedFonts
        {
            get { return embedFonts; }
            set { embedFonts = value; }
        }

        #endregion
        #region Compress

        /// <summary>
        /// Gets or sets a value indicating whether to compress pdf document's text.
        /// </summary>
        /// <value><see langword="true" /> if compress pdf document's text,
        /// otherwise <see langword="false" />.</value>
        [
        DefaultValue(false),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public bool Compress
        {
            get { return compress; }
            set { compress = value; }
        }

        #endregion

        #region ToString()

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return 
                "[EmbedFonts=" + EmbedFonts +
                ";Compress=" + Compress +
                ";EmbedPrivateCharacters=" + EmbedPrivateCharacters +
                ";ImageQuality=" + ImageQuality +
                ";ImageResolution=" + ImageResolution +
                ";KeepOriginalImageResolutionAndQuality=" + KeepOriginalImageResolutionAndQuality +
                "]";
        }

        #endregion
        #region Methods

        /// <summary>
        /// Initializes the <see cref="ExportFilter" /> with report export
        /// settings that correspond to the Pdf file format.
        /// </summary>
        /// <param name="filter">The export filter.</param>
        public override void SetExportSettings(ExportFilter filter)
        {
            // Throws ArgumentException for null or for any filter that is not a PdfExportFilter.
            PdfExport.PdfExportFilter pdfFilter = filter as PdfExport.PdfExportFilter;
            if (pdfFilter == null) throw new ArgumentException();
            pdfFilter.EmbedFonts = EmbedFonts;
            pdfFilter.Compress = Compress;
            pdfFilter.EmbedPrivateCharacters = EmbedPrivateCharacters;
            // The summary asks for a quality between 1 and 100, but nothing here enforces it;
            // whatever is set is handed to the filter as is.
            pdfFilter.ImageQuality = ImageQuality;
            pdfFilter.ImageResolution = ImageResolution;
            pdfFilter.KeepOriginalImageResolutionAndQuality = KeepOriginalImageResolutionAndQuality;
        }

        #endregion
        #region Fields

        private bool embedPrivateCharacters = true;
        private bool keepOriginalImageResolutionAndQuality = true;
        private int imageResolution = 96;
        /// <summary>
        /// 75 matches the DefaultValue attribute on ImageQuality.
        /// </summary>
        private int imageQuality = 75;
        private bool embedFonts = true;
        /// <summary>
        /// No initializer, so compression starts off, matching DefaultValue(false).
        /// </summary>
        private bool compress;

        #endregion
    }

    /// <summary>
    /// Contains the settings that correspond to the Rtf export filter.
    /// </summary>
    public class RtfExportSettings : ExportSettings
    {
        #region Accuracy

        /// <summary>
        /// Gets or sets the accuracy of aligning report objects.
        /// </summary>
        /// <value>The accuracy of aligning report objects.</value>
        [
        DefaultValue(10f),
        Category("Filter Options"),
        NotifyParentProperty(true)
        ]
        public float Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        #endregion

        #region ToString()

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "[Accuracy=" + Accuracy + "]";
        }

        #endregion
        #region Methods

        /// <summary>
        /// Initializes the <see cref="ExportFilter" /> with report export
        /// settings that correspond to the Rtf file format.
        /// </summary>
        /// <param name="filter">The export filter.</param>
        public override void SetExportSettings(ExportFilter filter)
        {
            // Throws ArgumentException for null or for any filter that is not an RtfExportFilter;
            // Accuracy is the only option it sets.
            RtfExport.RtfExportFilter rtfFilter = filter as RtfExport.RtfExportFilter;
            if (rtfFilter == null) throw new ArgumentException();
            rtfFilter.Accuracy = Accuracy;
        }

        #endregion
        #region Fields

        private float accuracy = 10f;

        #endregion
    }
}
