using System;
using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A box that shows its Code as postal index digits (the lit segments over dotted unlit ones),
	/// as high as its content.
	/// </summary>
	[DefaultPropertyBinding("Code")]
	public class ZipCode : Box
	{
		private string code = string.Empty;

		/// <summary>
		/// Gets or sets the digits shown.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[ReportBindable]
		[Category("Data")]
		public string Code
		{
			get { return code; }
			set { code = value == null ? string.Empty : value; }
		}

		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			((ZipCode)production).code = code;
		}

		/// <summary>
		/// The painter draws in 1/300 inch on a graphics of its own (it sets the page unit), so the
		/// digits are drawn on a 300 dpi picture of the content, which is then drawn in the box.
		/// </summary>
		protected override void PaintContent(PaintArguments args, RectangleF rect)
		{
			RectangleF content = GetContentRectangle(rect);
			int width = (int)Math.Ceiling(content.Width), height = (int)Math.Ceiling(content.Height);
			if (code.Length == 0 || width <= 0 || height <= 0)
				return;
			ZipCodePainter painter = new ZipCodePainter();
			// The painter's proportions, scaled so that the digits with their lines fill the height.
			double scale = height / (painter.DigitHeight + 2 * painter.SegmentThickness);
			painter.DigitWidth *= scale;
			painter.DigitHeight *= scale;
			painter.DigitSpace *= scale;
			painter.SegmentThickness *= scale;
			painter.AntiAlias = true;
			using (Bitmap picture = new Bitmap(width, height))
			{
				picture.SetResolution(300, 300);
				using (Graphics graphics = Graphics.FromImage(picture))
					painter.PaintString(graphics, new RectangleF(0, 0, width, height), code);
				args.Graphics.DrawImage(picture, content);
			}
		}
	}
}
