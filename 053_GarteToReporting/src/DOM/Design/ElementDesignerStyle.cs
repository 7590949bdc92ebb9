using System.Drawing;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// The colors the designer paints the band captions and borders with.
	/// </summary>
	public static class ElementDesignerStyle
	{
		/// <summary>Caption of a band.</summary>
		public static Color BandFillColor1 = Color.FromArgb(221, 231, 238);
		/// <summary>Alternate caption of a band.</summary>
		public static Color BandFillColor2 = Color.FromArgb(200, 215, 228);
		/// <summary>Border of a band.</summary>
		public static Color BandBorderColor = Color.FromArgb(128, 150, 170);
		/// <summary>Caption of a header.</summary>
		public static Color HeaderFillColor1 = Color.FromArgb(255, 236, 200);
		/// <summary>Alternate caption of a header.</summary>
		public static Color HeaderFillColor2 = Color.FromArgb(255, 222, 160);
		/// <summary>Caption of a footer.</summary>
		public static Color FooterFillColor1 = Color.FromArgb(214, 240, 214);
		/// <summary>Alternate caption of a footer.</summary>
		public static Color FooterFillColor2 = Color.FromArgb(186, 226, 186);
		/// <summary>Caption of a page overlay.</summary>
		public static Color PageOverlayFillColor1 = Color.FromArgb(236, 220, 246);
		/// <summary>Alternate caption of a page overlay.</summary>
		public static Color PageOverlayFillColor2 = Color.FromArgb(220, 196, 236);
		/// <summary>Border of a page overlay.</summary>
		public static Color PageOverlayBorderColor = Color.FromArgb(150, 110, 180);
	}
}
