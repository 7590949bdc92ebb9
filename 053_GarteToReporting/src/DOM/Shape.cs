using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A figure (rectangle, ellipse, line, ...) drawn with a line and a fill in the bounds of the control.
	/// </summary>
	[ToolboxImage(typeof(Shape))]
	public class Shape : VisualControl
	{
		private ShapeBase shapeStyle = new RectangleShape();
		private BorderLine line = new BorderLine(LineStyle.Solid, Color.Black, 1);
		private Fill fill;
		private Shadow shadow = new Shadow();

		/// <summary>
		/// Gets or sets the figure drawn.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public ShapeBase ShapeStyle
		{
			get { return shapeStyle; }
			set { shapeStyle = value; }
		}

		/// <summary>
		/// Gets or sets the line the figure is drawn with.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public BorderLine Line
		{
			get { return line; }
			set { line = value; }
		}

		/// <summary>
		/// Gets or sets the fill of the figure.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[ReportBindable]
		[Category("Appearance")]
		public Fill Fill
		{
			get { return fill; }
			set { fill = value; }
		}

		/// <summary>
		/// Gets or sets the shadow of the figure; the exports pull the figure in by its shift.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public Shadow Shadow
		{
			get { return shadow; }
			set { shadow = value; }
		}

		/// <summary>
		/// Copies the figure, line and fill.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			Shape shape = (Shape)production;
			shape.shapeStyle = shapeStyle;
			shape.line = line;
			shape.fill = fill;
			shape.shadow = shadow;
		}

		/// <summary>
		/// Fills and outlines the figure.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			if (shapeStyle == null)
				return;
			RectangleF rect = GetPaintRectangle(args);
			using (GraphicsPath path = shapeStyle.CreatePath(rect))
			{
				if (!Fill.IsNullOrEmpty(fill))
					using (Brush brush = fill.CreateBrush(new VectorRectangle(rect)))
						args.Graphics.FillPath(brush, path);
				if (line.Style != LineStyle.None)
					using (Pen pen = line.CreatePen())
						args.Graphics.DrawPath(pen, path);
			}
		}
	}
}
