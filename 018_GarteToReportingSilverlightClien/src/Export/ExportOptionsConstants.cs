/*
 * Names the option keys used to describe an export, as string constants so every caller spells a
 * key the same way. The groups cover page range and opening after export, image resolution and
 * quality, sheet layout and splitting, text encoding and separators, HTML spacing and line breaks,
 * spreadsheet cell styling, and output encryption, permissions and compression.
 */
namespace GarteTo.Reporting.Silverlight.Client.Export {
	internal static class ExportOptionsConstants {
		public const string Pages = "Pages";
		public const string OpenAfterExport = "OpenAfterExport";

		public const string CustomResolution = "CustomResolution";
		public const string PictureQuality = "PictureQuality";
		public const string ExportInOnePage = "ExportInOnePage";
		/// <summary>
		/// The key text is "ExportInLargePage", not the constant's name, so anything matching keys
		/// by their text must use this value.
		/// </summary>
		public const string ExportWithoutPageDelimeters = "ExportInLargePage";
		/// <summary>
		/// The key text is "SplittingOption", which also differs from the constant's name.
		/// </summary>
		public const string SplitSettings = "SplittingOption";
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
		/// The keys from EncryptionLevel to CompressOption cover output protection and size; each
		/// Permission key names one separately controlled action.
		/// </summary>
		public const string EncryptionLevel = "EncryptionLevel";
		public const string Password = "Password";
		public const string PasswordForChange = "PasswordForChange";
		public const string PermissionPrint = "PermissionPrint";
		public const string PermissionRemark = "PermissionRemark";
		public const string PermissionChange = "PermissionChange";
		public const string PermissionCopyContent = "PermissionCopyContent";
		public const string Compress = "Compress";
		public const string ImageReusing = "ImageReusing";
		public const string CompressOption = "CompressOption";

		public const string ReplaceFill = "ReplaceFill";

		// PDF export options

		public const string SecurityLevel = "SecurityLevel";
		public const string EmbedFonts = "EmbedFonts";
		public const string EmbedPrivateCharacters = "EmbedPrivateCharacters";
		public const string KeepOriginalImageResolutionAndQuality = "KeepOriginalImageResolutionAndQuality";
	}

	
}
