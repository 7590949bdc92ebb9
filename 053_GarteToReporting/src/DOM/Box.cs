using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A rectangle with a fill, a border and inner margins; the base of the text and picture controls.
	/// </summary>
	[ToolboxImage(typeof(Box))]
	public class Box : VisualControl
	{
		private Fill fill;
		private Border border;
		private Margins margins = new Margins(0, 0, 0, 0);
		private bool exportAsPictureInXaml;

		/// <summary>
		/// Gets or sets the fill of the box; null takes the fill of the style.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[ReportBindable]
		[Category("Appearance")]
		public Fill Fill
		{
			get
			{
				if (fill == null && Style != null)
					return Style.Fill;
				return fill;
			}
			set { fill = value; }
		}

		/// <summary>
		/// Gets or sets the border of the box; null takes the border of the style.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[Category("Appearance")]
		public Border Border
		{
			get
			{
				if (border == null && Style != null)
					return Style.Border;
				return border;
			}
			set { border = value; }
		}

		/// <summary>
		/// Gets or sets the inner margins of the box.
		/// </summary>
		[XSerializable]
		[Category("Layout")]
		public Margins Margins
		{
			get { return margins; }
			set { margins = value; }
		}

		/// <summary>
		/// Gets or sets whether the XAML export writes the box as a picture of itself.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Behavior")]
		public bool ExportAsPictureInXaml
		{
			get { return exportAsPictureInXaml; }
			set { exportAsPictureInXaml = value; }
		}

		/// <summary>
		/// Copies fill, border and margins.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			Box box = (Box)production;
			box.fill = fill;
			box.border = border;
			box.margins = margins;
			box.exportAsPictureInXaml = exportAsPictureInXaml;
		}

		/// <summary>
		/// Paints the fill and the border.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			RectangleF rect = GetPaintRectangle(args);
			Fill f = Fill;
			if (!Fill.IsNullOrEmpty(f))
				using (Brush brush = f.CreateBrush(new VectorRectangle(rect)))
					args.Graphics.FillRectangle(brush, rect);
			PaintContent(args, rect);
			Border b = Border;
			if (b != null)
				b.DrawBorder(args.Graphics, rect);
			else if (args.ShowBounds)
				using (Pen pen = new Pen(Color.LightGray))
					args.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// Paints what the box shows inside its border; a plain box shows nothing.
		/// </summary>
		protected virtual void PaintContent(PaintArguments args, RectangleF rect)
		{
		}

		/// <summary>
		/// Gets the rectangle inside the margins, relative to the box.
		/// </summary>
		[Browsable(false)]
		public VectorRectangle ContentRectangle
		{
			get { return new VectorRectangle(GetContentRectangle(new RectangleF(0, 0, (float)Size.Width, (float)Size.Height))); }
		}

		/// <summary>
		/// Gets the rectangle inside the margins.
		/// </summary>
		protected RectangleF GetContentRectangle(RectangleF rect)
		{
			return new RectangleF(rect.X + (float)margins.Left, rect.Y + (float)margins.Top,
				rect.Width - (float)(margins.Left + margins.Right), rect.Height - (float)(margins.Top + margins.Bottom));
		}
	}
}
