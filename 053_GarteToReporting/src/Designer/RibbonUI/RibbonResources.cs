// Stand-in for the designer's ribbon image resources: only the tree icons of the report elements
// and the zoom form's icon, as blank 16x16 placeholders, until the designer's resources are built.
using System.Drawing;

namespace GarteTo.Reporting.Designer.RibbonUI
{
	/// <summary>
	/// The icons of the report elements in the designer's tree.
	/// </summary>
	internal partial class RibbonResources
	{
		private static Bitmap Blank()
		{
			return new Bitmap(16, 16);
		}

		internal static Icon RSS_icon
		{
			get { return Icon.FromHandle(Blank().GetHicon()); }
		}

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
	}
}
