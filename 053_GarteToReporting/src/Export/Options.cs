/*
 * String keys under which export settings are stored and read; the key is the value of each
 * constant, not its name, and a few values differ from their names.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Export
{
	/// <summary>
	/// Defines constants for exports settings
	/// </summary>
	public static class Options
	{
		/// <summary>
		/// Key for the range of pages to export.
		/// </summary>
		public const string Pages = "Pages";

		public const string OpenAfterExport = "OpenAfterExport";

		public const string CustomResolution = "CustomResolution";

		public const string PictureQuality = "PictureQuality";

		public const string ExportInOnePage = "ExportInOnePage";

		/// <summary>
		/// The key text is SplittingOption, so settings stored or looked up by hand must use that
		/// text and not SplitSettings.
		/// </summary>
		public const string SplitSettings = "SplittingOption";

		/// <summary>
		/// The key text is ExportInLargePage; a setting saved under the constant's name would not
		/// be found by this key.
		/// </summary>
		public const string ExportWithoutPageDelimeters = "ExportInLargePage";

		public const string ExportAsData = "ExportAsData";

		public const string ImageResolution = "ImageResolution";

		public const string ImageQuality = "ImageQuality";

		public const string Encoding = "Encoding";

		public const string Separator = "Separator";

		public const string ImageFormat = "ImageFormat";

		public const string TextOnly = "TextOnly";

		public const string Formatting = "Formatting";

		public const string InsertHyperlinks = "InsertHyperlinks";

		public const string ReplaceWithSpaceWithNBSP = "ReplaceWithSpaceWithNBSP";

		public const string PreserveLineBreaks = "PreserveLineBreaks";

		public const string PreserveOriginalSize = "PreserveOriginalSize";

		public const string PreserveBlankCells = "PreserveBlankCells";

		public const string IgnoreFonts = "IgnoreFonts";

		public const string IgnoreFills = "IgnoreFills";

		public const string IgnoreBorders = "IgnoreBorders";

		public const string IgnoreTextAlignment = "IgnoreTextAlignment";

		public const string Accuracy = "Accuracy";

		public const string ExportMode = "ExportMode";

		public const string ResultType = "ResultType";

		/// <summary>
		/// The keys from here through PermissionCopyContent cover encryption, passwords and
		/// permissions for the exported file.
		/// </summary>
		public const string EncryptionLevel = "EncryptionLevel";

		public const string Password = "Password";

		public const string PasswordForChange = "PasswordForChange";

		public const string PermissionPrint = "PermissionPrint";

		public const string PermissionRemark = "PermissionRemark";

		public const string PermissionChange = "PermissionChange";

		public const string PermissionCopyContent = "PermissionCopyContent";

		/// <summary>
		/// Separate from CompressOption below; the two keys have different text and are not
		/// interchangeable.
		/// </summary>
		public const string Compress = "Compress";

		public const string ImageReusing = "ImageReusing";

		public const string CompressOption = "CompressOption";

		public const string ReplaceFill = "ReplaceFill";

		public const string SecurityLevel = "SecurityLevel";
		
		public const string EmbedFonts = "EmbedFonts";

		public const string EmbedPrivateCharacters = "EmbedPrivateCharacters";

		/// <summary>
		/// One key covers both the original image resolution and the original quality.
		/// </summary>
		public const string KeepOriginalImageResolutionAndQuality = "KeepOriginalImageResolutionAndQuality";

		public const string UseCSS3Transforms = "UseCSS3Transforms";
	}
}
