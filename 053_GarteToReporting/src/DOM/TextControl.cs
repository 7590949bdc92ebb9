using System;
using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A box that shows text in a font, color and alignment.
	/// </summary>
	public class TextControl : Box
	{
		private string text = string.Empty;
		private FontDescriptor font;
		private Fill textFill;
		private ContentAlignment textAlign = ContentAlignment.TopLeft;
		private bool wordWrap = true;
		private bool rightToLeft;
		private bool clipText = true;
		private int angle;
		private StringTrimming stringTrimming = StringTrimming.None;

		/// <summary>
		/// Gets or sets the text shown.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[ReportBindable]
		[Category("Appearance")]
		public virtual string Text
		{
			get { return text; }
			set { text = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the font; null takes the font of the style, else Arial 10, as the text is painted.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[Category("Appearance")]
		public FontDescriptor Font
		{
			get
			{
				if (font == null && Style != null)
					return Style.Font;
				return font ?? new FontDescriptor("Arial", 10);
			}
			set { font = value; }
		}

		/// <summary>
		/// Gets or sets the fill of the text; null takes the style's, else black.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[ReportBindable]
		[Category("Appearance")]
		public Fill TextFill
		{
			get
			{
				if (textFill == null && Style != null)
					return Style.TextFill;
				return textFill;
			}
			set { textFill = value; }
		}

		/// <summary>
		/// Gets or sets the alignment of the text in the box.
		/// </summary>
		[XSerializable]
		[DefaultValue(ContentAlignment.TopLeft)]
		[Category("Appearance")]
		public ContentAlignment TextAlign
		{
			get { return textAlign; }
			set { textAlign = value; }
		}

		/// <summary>
		/// Gets or sets whether long lines wrap at the width of the box.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		[Category("Appearance")]
		public bool WordWrap
		{
			get { return wordWrap; }
			set { wordWrap = value; }
		}

		/// <summary>
		/// Gets or sets whether the text runs from right to left.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Appearance")]
		public bool RightToLeft
		{
			get { return rightToLeft; }
			set { rightToLeft = value; }
		}

		/// <summary>
		/// Gets or sets whether text beyond the box is cut off.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		[Category("Appearance")]
		public bool ClipText
		{
			get { return clipText; }
			set { clipText = value; }
		}

		/// <summary>
		/// Gets or sets the rotation of the text in degrees: 0, 90, 180 or 270.
		/// </summary>
		[XSerializable]
		[DefaultValue(0)]
		[Category("Appearance")]
		public int Angle
		{
			get { return angle; }
			set { angle = value; }
		}

		/// <summary>
		/// Gets or sets how text that does not fit is trimmed.
		/// </summary>
		[XSerializable]
		[DefaultValue(StringTrimming.None)]
		[Category("Appearance")]
		public StringTrimming StringTrimming
		{
			get { return stringTrimming; }
			set { stringTrimming = value; }
		}

		/// <summary>
		/// Gets the rectangle inside the margins, relative to the control.
		/// </summary>
		[Browsable(false)]
		public VectorRectangle ContentRectangle
		{
			get { return GetContentRectangle(new RectangleF(0, 0, (float)Size.Width, (float)Size.Height)); }
		}

		/// <summary>
		/// Copies the text settings.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			TextControl control = (TextControl)production;
			control.text = text;
			control.font = font;
			control.textFill = textFill;
			control.textAlign = textAlign;
			control.wordWrap = wordWrap;
			control.rightToLeft = rightToLeft;
			control.clipText = clipText;
			control.angle = angle;
			control.stringTrimming = stringTrimming;
		}

		/// <summary>
		/// Gets the text painted; a text box formats its value here.
		/// </summary>
		public virtual string GetDisplayText()
		{
			return Text;
		}

		/// <summary>
		/// Measures the text at the width of the box and grows or shrinks as allowed.
		/// </summary>
		protected override double CalculateContentHeight()
		{
			double height = Size.Height;
			if (!CanGrow && !CanShrink)
				return height;
			double needed = MeasureTextHeight() + Margins.Top + Margins.Bottom;
			if ((CanGrow && needed > height) || (CanShrink && needed < height))
				height = needed;
			return height;
		}

		/// <summary>
		/// Measures the height of the display text in the internal unit (1/300 inch).
		/// </summary>
		public double MeasureTextHeight()
		{
			string s = GetDisplayText();
			if (string.IsNullOrEmpty(s))
				return 0;
			FontDescriptor descriptor = Font;
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font f = CreatePaintFont(descriptor))
			{
				g.ScaleTransform(g.DpiX / 300f, g.DpiY / 300f);
				float width = (float)(Size.Width - Margins.Left - Margins.Right);
				SizeF measured = wordWrap && width > 0 ? g.MeasureString(s, f, new SizeF(width, float.MaxValue), CreateFormat())
					: g.MeasureString(s, f, new PointF(0, 0), CreateFormat());
				return measured.Height;
			}
		}

		/// <summary>
		/// Measures the width of the display text on one line in the internal unit (1/300 inch).
		/// </summary>
		public double MeasureTextWidth()
		{
			string s = GetDisplayText();
			if (string.IsNullOrEmpty(s))
				return 0;
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font f = CreatePaintFont(Font))
			{
				g.ScaleTransform(g.DpiX / 300f, g.DpiY / 300f);
				return g.MeasureString(s, f, new PointF(0, 0), CreateFormat()).Width;
			}
		}

		/// <summary>
		/// Creates the font in world units of 1/300 inch, the internal unit pages are painted in.
		/// </summary>
		protected static Font CreatePaintFont(FontDescriptor descriptor)
		{
			using (Font font = descriptor != null ? descriptor.GetFont() : new Font("Arial", 10))
				return new Font(font.FontFamily, font.SizeInPoints * 300f / 72f, font.Style, GraphicsUnit.World);
		}

		/// <summary>
		/// Creates the string format of the alignment and wrapping.
		/// </summary>
		protected StringFormat CreateFormat()
		{
			StringFormat format = new StringFormat();
			int align = (int)textAlign;
			// ContentAlignment packs rows of three bits: top 0x7, middle 0x70, bottom 0x700.
			if ((align & 0x111) != 0)
				format.Alignment = StringAlignment.Near;
			else if ((align & 0x222) != 0)
				format.Alignment = StringAlignment.Center;
			else
				format.Alignment = StringAlignment.Far;
			if (align <= 0x4)
				format.LineAlignment = StringAlignment.Near;
			else if (align <= 0x40)
				format.LineAlignment = StringAlignment.Center;
			else
				format.LineAlignment = StringAlignment.Far;
			format.Trimming = stringTrimming;
			if (!wordWrap)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			if (!clipText)
				format.FormatFlags |= StringFormatFlags.NoClip;
			if (rightToLeft)
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			return format;
		}

		/// <summary>
		/// Paints the display text inside the margins.
		/// </summary>
		protected override void PaintContent(PaintArguments args, RectangleF rect)
		{
			string s = GetDisplayText();
			if (string.IsNullOrEmpty(s))
				return;
			FontDescriptor descriptor = Font;
			Fill fill = TextFill;
			RectangleF content = GetContentRectangle(rect);
			using (Font f = CreatePaintFont(descriptor))
			using (Brush brush = fill != null ? fill.CreateBrush(new VectorRectangle(content)) : new SolidBrush(Color.Black))
			using (StringFormat format = CreateFormat())
			{
				if (angle % 360 == 0)
				{
					args.Graphics.DrawString(s, f, brush, content, format);
					return;
				}
				// The text is laid out in the rotated box around the center of the content.
				System.Drawing.Drawing2D.GraphicsState state = args.Graphics.Save();
				args.Graphics.TranslateTransform(content.X + content.Width / 2, content.Y + content.Height / 2);
				args.Graphics.RotateTransform(-angle);
				bool quarter = angle % 180 != 0;
				float width = quarter ? content.Height : content.Width;
				float height = quarter ? content.Width : content.Height;
				args.Graphics.DrawString(s, f, brush, new RectangleF(-width / 2, -height / 2, width, height), format);
				args.Graphics.Restore(state);
			}
		}

		/// <summary>
		/// Looks for the text in the display text.
		/// </summary>
		public override bool FindText(FindTextArgument argument)
		{
			string s = GetDisplayText();
			if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(argument.FindText))
				return false;
			StringComparison comparison = argument.Options.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			return s.IndexOf(argument.FindText, comparison) >= 0;
		}
	}
}
