// Stand-in for the designer's ribbon image resources, which are not in the repository: the
// ribbon's images, the tree icons of the report elements and the zoom form's icon, as blank
// placeholders of their sizes (the number that ends a name: 16, 24 or 32 pixels square).
using System.Drawing;

namespace GarteTo.Reporting.Designer.RibbonUI
{
	/// <summary>
	/// The icons of the report elements in the designer's tree.
	/// </summary>
	internal partial class RibbonResources
	{
		/// <summary>
		/// Every element-tree icon below gets its bitmap here, so all of them are 16 pixels square,
		/// the size their names end in. Changing this size changes every one of them at once.
		/// </summary>
		private static Bitmap Blank()
		{
			return new Bitmap(16, 16);
		}

		/// <summary>
		/// The ribbon images get their size from the number their names end in (16, 24 or 32),
		/// passed in here. A size of zero or less makes the Bitmap constructor throw
		/// ArgumentException. A new Bitmap is 32-bit ARGB with every pixel zero, so the image is
		/// fully transparent. A 32-pixel image holds 32 × 32 = 1024 pixels of 4 bytes each, which
		/// is 4096 bytes.
		/// </summary>
		private static Bitmap Blank(int size)
		{
			return new Bitmap(size, size);
		}

		/// <summary>
		/// The icon is made from a 16-pixel bitmap. Each read makes a new bitmap and a new icon
		/// handle, so two reads never return the same Icon object.
		/// </summary>
		internal static Icon RSS_icon
		{
			get { return Icon.FromHandle(Blank().GetHicon()); }
		}

		/// <summary>
		/// Every getter in this class builds a new Bitmap on each read; nothing is cached or
		/// shared. A caller that keeps the image owns it and is the one to dispose it. Comparing
		/// two reads by reference is always false.
		/// </summary>
		internal static Bitmap InsertAdvancedText16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertBandContainer16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertCrossBand16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertDataBand16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertDetail16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertFooter16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertGroupBand16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertHeader16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertPageFooter16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertPageHeader16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertPageOverlay16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertPicture16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertRichText16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertSideBySide16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertSubReport16
		{
			get { return Blank(); }
		}

		internal static Bitmap InsertTextBox16
		{
			get { return Blank(); }
		}

		internal static Bitmap ArrowTop16
		{
			get { return Blank(); }
		}

		internal static Bitmap ArrowBottom16
		{
			get { return Blank(); }
		}
		/// <summary>
		/// From here on, each image passes its size explicitly. The number in the call must match
		/// the number that ends the name, because that number is the only record of the size the
		/// ribbon expects.
		/// </summary>
		internal static Bitmap AlignContentBottomCenter16
		{
			get { return Blank(16); }
		}

		internal static Bitmap AlignContentBottomLeft16
		{
			get { return Blank(16); }
		}

		internal static Bitmap AlignContentBottomRight16
		{
			get { return Blank(16); }
		}

		internal static Bitmap AlignContentMiddleCenter16
		{
			get { return Blank(16); }
		}

		internal static Bitmap AlignContentMiddleLeft16
		{
			get { return Blank(16); }
		}

		internal static Bitmap AlignContentMiddleRight16
		{
			get { return Blank(16); }
		}

		/// <summary>
		/// This name ends in 32, so unlike the 16-pixel alignment images around it, this one is 32
		/// pixels square.
		/// </summary>
		internal static Bitmap AlignContentRotate32
		{
			get { return Blank(32); }
		}

		internal static Bitmap AlignContentTopCenter16
		{
			get { return Blank(16); }
		}

		internal static Bitmap AlignContentTopLeft16
		{
			get { return Blank(16); }
		}

		internal static Bitmap AlignContentTopRight16
		{
			get { return Blank(16); }
		}

		/// <summary>
		/// This is the only 24-pixel image in the class.
		/// </summary>
		internal static Bitmap AppButton24
		{
			get { return Blank(24); }
		}

		internal static Bitmap BlankImage32
		{
			get { return Blank(32); }
		}

		internal static Bitmap Border32
		{
			get { return Blank(32); }
		}

		internal static Bitmap BorderAll16
		{
			get { return Blank(16); }
		}

		internal static Bitmap BorderBottom16
		{
			get { return Blank(16); }
		}

		internal static Bitmap BorderLeft16
		{
			get { return Blank(16); }
		}

		internal static Bitmap BorderLineColor16
		{
			get { return Blank(16); }
		}

		internal static Bitmap BorderMargins16
		{
			get { return Blank(16); }
		}

		internal static Bitmap BorderMargins32
		{
			get { return Blank(32); }
		}

		internal static Bitmap BorderNone16
		{
			get { return Blank(16); }
		}

		internal static Bitmap BorderRight16
		{
			get { return Blank(16); }
		}

		internal static Bitmap BorderTop16
		{
			get { return Blank(16); }
		}

		internal static Bitmap CheckScript16
		{
			get { return Blank(16); }
		}

		internal static Bitmap CheckScript32
		{
			get { return Blank(32); }
		}

		internal static Bitmap ClipboardCopy16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ClipboardCut16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ClipboardDelete16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ClipboardPaste32
		{
			get { return Blank(32); }
		}

		internal static Bitmap Columns16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ContentSettings16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettings16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsFilter16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsGroupExpression16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsGroupExpression32
		{
			get { return Blank(32); }
		}

		internal static Bitmap DataSettingsLayout16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsOrderAsc16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsOrderDesc16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsOrderMisc16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsSort16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSettingsTotals16
		{
			get { return Blank(16); }
		}

		internal static Bitmap DataSources32
		{
			get { return Blank(32); }
		}

		internal static Bitmap DoublePass32
		{
			get { return Blank(32); }
		}

		internal static Bitmap Fill16
		{
			get { return Blank(16); }
		}

		internal static Bitmap Fill32
		{
			get { return Blank(32); }
		}

		internal static Bitmap FontBold16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FontClearFormat16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FontFontSizeDecrease16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FontFontSizeIncrease16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FontItalic16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FontTextColor16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FontUnderline16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FormatCurrency16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FormatNumeral16
		{
			get { return Blank(16); }
		}

		internal static Bitmap FormatPercent16
		{
			get { return Blank(16); }
		}

		internal static Bitmap Imports32
		{
			get { return Blank(32); }
		}

		internal static Bitmap InsertBarCode16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertChart16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertContent16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertGroupFooter16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertGroupHeader16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertNewPage16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertNewPage32
		{
			get { return Blank(32); }
		}

		internal static Bitmap InsertPicture32
		{
			get { return Blank(32); }
		}

		internal static Bitmap InsertPivotTable16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertShapes16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertWidget16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertWindowsControl16
		{
			get { return Blank(16); }
		}

		internal static Bitmap InsertZipCode16
		{
			get { return Blank(16); }
		}

		internal static Bitmap LayoutAlign16
		{
			get { return Blank(16); }
		}

		internal static Bitmap LayoutAlign32
		{
			get { return Blank(32); }
		}

		internal static Bitmap LayoutMoveBack16
		{
			get { return Blank(16); }
		}

		internal static Bitmap LayoutMoveBack32
		{
			get { return Blank(32); }
		}

		internal static Bitmap LayoutMoveForward16
		{
			get { return Blank(16); }
		}

		internal static Bitmap LayoutMoveForward32
		{
			get { return Blank(32); }
		}

		internal static Bitmap LayoutSize32
		{
			get { return Blank(32); }
		}

		internal static Bitmap LayoutSizeSameHeight16
		{
			get { return Blank(16); }
		}

		internal static Bitmap LayoutSizeSameSize16
		{
			get { return Blank(16); }
		}

		internal static Bitmap LayoutSizeSameWidth16
		{
			get { return Blank(16); }
		}

		internal static Bitmap LayoutSizeToGrid32
		{
			get { return Blank(32); }
		}

		internal static Bitmap MoreColors16
		{
			get { return Blank(16); }
		}

		internal static Bitmap PageMargins32
		{
			get { return Blank(32); }
		}

		internal static Bitmap PageOrientation32
		{
			get { return Blank(32); }
		}

		internal static Bitmap PageOrientationLandscape32
		{
			get { return Blank(32); }
		}

		internal static Bitmap PageOrientationPortrait32
		{
			get { return Blank(32); }
		}

		internal static Bitmap PageSize32
		{
			get { return Blank(32); }
		}

		internal static Bitmap Parameters16
		{
			get { return Blank(16); }
		}

		internal static Bitmap Parameters32
		{
			get { return Blank(32); }
		}

		internal static Bitmap Render16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ScriptBrowser16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ScriptBrowser32
		{
			get { return Blank(32); }
		}

		internal static Bitmap ScriptCS16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ScriptCS32
		{
			get { return Blank(32); }
		}

		internal static Bitmap ScriptCustom16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ScriptVB16
		{
			get { return Blank(16); }
		}

		internal static Bitmap SelectionSelect16
		{
			get { return Blank(16); }
		}

		internal static Bitmap SelectionSelectAll16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ShowHideGroup16
		{
			get { return Blank(16); }
		}

		internal static Bitmap SinglePass32
		{
			get { return Blank(32); }
		}

		internal static Bitmap SizeMode16
		{
			get { return Blank(16); }
		}

		internal static Bitmap SizeMode32
		{
			get { return Blank(32); }
		}

		internal static Bitmap StyleEditor16
		{
			get { return Blank(16); }
		}

		internal static Bitmap StyleEditor32
		{
			get { return Blank(32); }
		}

		internal static Bitmap StyleGallery16
		{
			get { return Blank(16); }
		}

		internal static Bitmap StyleGallery32
		{
			get { return Blank(32); }
		}

		internal static Bitmap TableWizard16
		{
			get { return Blank(16); }
		}

		internal static Bitmap TableWizard32
		{
			get { return Blank(32); }
		}

		internal static Bitmap TextFormat16
		{
			get { return Blank(16); }
		}

		internal static Bitmap WindowsDatasSource16
		{
			get { return Blank(16); }
		}

		internal static Bitmap WindowsDocumentTree16
		{
			get { return Blank(16); }
		}

		internal static Bitmap WindowsErrorList16
		{
			get { return Blank(16); }
		}

		internal static Bitmap WindowsProperties16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ZoomActualSize32
		{
			get { return Blank(32); }
		}

		internal static Bitmap ZoomFitToPageWidth16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ZoomFitToWholePage16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ZoomPan16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ZoomRegionZoom16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ZoomZoom32
		{
			get { return Blank(32); }
		}

		internal static Bitmap ZoomZoomDynamic16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ZoomZoomIn16
		{
			get { return Blank(16); }
		}

		internal static Bitmap ZoomZoomOut16
		{
			get { return Blank(16); }
		}
	}
}
