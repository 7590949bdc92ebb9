using GarteTo.WinRT.Viewer.Localization;
namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Options for export.
    /// </summary>
    internal static class ExportOptionsConstants
    {
        #region Pdf Consts

        /// <summary>
        /// Described pages for export.
        /// </summary>
        public const string Pages = "Pages";

        /// <summary>
        /// Open document after export completed.
        /// </summary>
        public const string OpenAfterExport = "OpenAfterExport";

        /// <summary>
        /// Export resolution.
        /// </summary>
        public const string CustomResolution = "CustomResolution";

        /// <summary>
        /// Picture quality.
        /// </summary>
        public const string PictureQuality = "PictureQuality";

        /// <summary>
        /// Export in one page.
        /// </summary>
        public const string ExportInOnePage = "ExportInOnePage";

        /// <summary>
        /// Export without page delimiters
        /// </summary>
        public const string ExportWithoutPageDelimeters = "ExportInLargePage";

        /// <summary>
        /// Export as data
        /// </summary>
        public const string ExportAsData = "ExportAsData";


        #endregion
        #region Html Consts

        /// <summary>
        /// Split options.
        /// </summary>
        public const string SplitSettings = "SplittingOption";
        /// <summary>
        /// Export Resolution.
        /// </summary>
        public const string ImageResolution = "ImageResolution";

        /// <summary>
        /// Export picture quality.
        /// </summary>
        public const string ImageQuality = "ImageQuality";

        #endregion
        #region RichText Consts

        /// <summary>
        /// Text encoding.
        /// </summary>
        public const string Encoding = "Encoding";

        #endregion
        #region CSV Consts

        /// <summary>
        /// Separator for export.
        /// </summary>
        public const string Separator = "Separator";

        #endregion
        #region Image Consts
        /// <summary>
        /// Format for separate file.
        /// </summary>
        public const string ImageFormat = "ImageFormat";

        #endregion
        #region Excel Consts

        /// <summary>
        /// Export text only.
        /// </summary>
        public const string TextOnly = "TextOnly";

        /// <summary>
        /// Formatting.
        /// </summary>
        public const string Formatting = "Formatting";

        /// <summary>
        /// Insert hyperlinks.
        /// </summary>
        public const string InsertHyperlinks = "InsertHyperlinks";

        /// <summary>
        /// Replace with space and nonbreaking space.
        /// </summary>
        public const string ReplaceWithSpaceWithNBSP = "ReplaceWithSpaceWithNBSP";

        /// <summary>
        /// Preserve line breaks.
        /// </summary>
        public const string PreserveLineBreaks = "PreserveLineBreaks";

        /// <summary>
        /// Preserve original size.
        /// </summary>
        public const string PreserveOriginalSize = "PreserveOriginalSize";

        /// <summary>
        /// Preserve blank excel cells.
        /// </summary>
        public const string PreserveBlankCells = "PreserveBlankCells";

        /// <summary>
        /// Ignore fonts.
        /// </summary>
        public const string IgnoreFonts = "IgnoreFonts";

        /// <summary>
        /// Ingore fills.
        /// </summary>
        public const string IgnoreFills = "IgnoreFills";

        /// <summary>
        /// Ignore borders.
        /// </summary>
        public const string IgnoreBorders = "IgnoreBorders";

        /// <summary>
        /// Ignore text alignment.
        /// </summary>
        public const string IgnoreTextAlignment = "IgnoreTextAlignment";

        /// <summary>
        /// Accuracy for cells.
        /// </summary>
        public const string Accuracy = "Accuracy";

        #endregion
        #region MHtml Consts
        /// <summary>
        /// Export mode.
        /// </summary>
        public const string ExportMode = "ExportMode";

        #endregion
        #region OpenXml Consts

        /// <summary>
        /// Export result type.
        /// </summary>
        public const string ResultType = "ResultType";

        #endregion
        #region Pdf consts

        /// <summary>
        /// Encryption level.
        /// </summary>
        public const string EncryptionLevel = "EncryptionLevel";

        /// <summary>
        /// User password.
        /// </summary>
        public const string Password = "Password";

        /// <summary>
        /// Owner password. Allow change permissions and full access.
        /// </summary>
        public const string PasswordForChange = "PasswordForChange";

        /// <summary>
        /// User permission for print.
        /// </summary>
        public const string PermissionPrint = "PermissionPrint";

        /// <summary>
        /// User permission for change document.
        /// </summary>
        public const string PermissionRemark = "PermissionRemark";

        /// <summary>
        /// User permission for annotations.
        /// </summary>
        public const string PermissionChange = "PermissionChange";

        /// <summary>
        /// Permission for copy content.
        /// </summary>
        public const string PermissionCopyContent = "PermissionCopyContent";

        /// <summary>
        /// Compress document.
        /// </summary>
        public const string Compress = "Compress";

        /// <summary>
        /// Image reusing for compression.
        /// </summary>
        public const string ImageReusing = "ImageReusing";

        /// <summary>
        /// Compress options for images and SVG-graphics.
        /// </summary>
        public const string CompressOption = "CompressOption";

        /// <summary>
        /// Replace back color for graphics files.
        /// </summary>
        public const string ReplaceFill = "ReplaceFill";

        /// <summary>
        /// Encryption level.
        /// </summary>
        public const string SecurityLevel = "SecurityLevel";

        /// <summary>
        /// Embed fonts.
        /// </summary>
        public const string EmbedFonts = "EmbedFonts";

        /// <summary>
        /// Some symbols may not be copied if they are not included in the font. Need confirmation
        /// </summary>
        public const string EmbedPrivateCharacters = "EmbedPrivateCharacters";

        #endregion

        #region Image consts
        /// <summary>
        /// Preserve original image resolution and quality during export.
        /// </summary>
        public const string KeepOriginalImageResolutionAndQuality = "KeepOriginalImageResolutionAndQuality";
        #endregion
    }
}
