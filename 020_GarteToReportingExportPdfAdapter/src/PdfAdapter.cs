/*
 * Turns report layout controls into drawing calls on a PdfWriter, with one adapter class per kind
 * of control. The base adapter flips each control's top-down page position into a bottom-up frame
 * by measuring from the page height. It also emits a link area when the control's hyperlink parses
 * as an absolute URI. Box-based adapters paint in a fixed order: link, background fill, the
 * subclass's RenderContent, then border lines. Text adapters measure glyphs through a temporary
 * GDI+ graphics before placing text, and the generic adapter paints the control into a bitmap and
 * draws that image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf;

namespace GarteTo.Reporting.Export.Pdf.Adapters
{
	#region PdfAdapter
	/// <summary>
	/// Holds the control being exported and its flipped position; subclasses implement Render and
	/// share the hyperlink helper and the Location and Size properties.
	/// </summary>
	public abstract class PdfAdapter : IDisposable
	{
		protected ReportControl control;
		/// <summary>
		/// Lower-left corner of the control in the bottom-up frame, fixed at construction, so later
		/// moves of the control are not reflected.
		/// </summary>
		private PointF location;
		private SizeF size;

		public abstract void Render(PdfWriter pdfWriter);
		
		public PdfAdapter(ReportControl control) 
		{
			this.control = control;
			// Y is measured from the page bottom to the control's lower edge: on a page 800 high,
			// a control at Y 100 with height 50 gives 800 - 100 - 50 = 650.
			location = new PointF((float)control.Location.X, (float)(((ReportControl)control.Page).Size.Height - control.Location.Y - control.Size.Height));
			size = new SizeF((float)control.Size.Width, (float)control.Size.Height);
		}

		/// <summary>
		/// Skips empty links, in-document anchors starting with '#', the literal names Back, Next
		/// and Top Page, and anything that fails ValidHyperLink; the link area is the control's own
		/// Bounds, not the flipped Location.
		/// </summary>
		protected void WriteHyperlink(PdfWriter pdfWriter)
		{
            if (!string.IsNullOrEmpty(control.Hyperlink) && control.Hyperlink[0] != '#' && control.Hyperlink != "Back" && control.Hyperlink != "Next" && control.Hyperlink != "Top Page" && this.ValidHyperLink(control.Hyperlink))
			{
				pdfWriter.WriteHyperlink(control.Hyperlink, control.Bounds);
			}
		}

		/// <summary>
		/// Returns true only when new Uri(hyperlink) does not throw; that constructor rejects
		/// relative strings such as "page2.html", so only absolute URIs pass.
		/// </summary>
		private bool ValidHyperLink(string hyperlink)
		{
			bool retVal = false;
			
			try
			{
				Uri testUri = new Uri(hyperlink);
				retVal = true;
			}
			catch
			{
			}

			return retVal;
		}

		#region Properties
		public PointF Location
		{
			get { return location; }
		}
		/// <summary>
		/// Unlike Location, this is read from the control on every call.
		/// </summary>
		public SizeF Size
		{
			get { return (SizeF)control.Size; }
		}
		#endregion

		/// <summary>
		/// Nothing is released here; the adapter does not dispose the control or the writer it is
		/// handed.
		/// </summary>
		public void Dispose()
		{
		}
	}
	#endregion

	#region BoxPdfAdapter
		/// <summary>
		/// Adapter for Box controls, which have a fill, a border and an inner content rectangle
		/// that subclasses paint through RenderContent.
		/// </summary>
		public class BoxPdfAdapter : PdfAdapter
	{
		public BoxPdfAdapter(ReportControl control) : base(control) {}

		/// <summary>
		/// Default content is nothing, so a plain box draws only its fill and border.
		/// </summary>
		public virtual void RenderContent(PdfWriter pdfWriter) { }

		/// <summary>
		/// Converts the box's top-down content rectangle into the bottom-up frame. Example:
		/// Location (10, 650), height 50, content at (5, 4) sized 40 by 42 gives X 15 and Y 650 +
		/// 50 - 4 - 42 = 654. The control must be a Box, or the as cast yields null and the member
		/// access throws.
		/// </summary>
		public VectorRectangle ContentRectangle
		{
			get 
			{
				Box box = control as Box;
				PointF location = Location;
				return new VectorRectangle(
					new Vector(
					location.X + box.ContentRectangle.Location.X,
					Location.Y + Size.Height - box.ContentRectangle.Location.Y - box.ContentRectangle.Size.Y),
					box.ContentRectangle.Size);
			}
		}

		public override void Render(PdfWriter pdfWriter)
		{
			WriteHyperlink(pdfWriter);
			Box box = control as Box;
			// An EmptyFill is treated like a missing fill, so no background rectangle is drawn.
			if (box.Fill != null && !(box.Fill is EmptyFill))
			{
				pdfWriter.DrawFillRectangle(Location, Size, box.Fill.GetReplaceColor());
			}

			// Content goes after the fill and before the border, so the fill stays underneath and
			// the border lines sit on top.
			RenderContent(pdfWriter);

			if (box.Border != null)
			{
				// When the sides differ, each visible side is drawn as its own line with its own
				// style; otherwise one rectangle with the shared style is drawn.
				if (!box.Border.AllLinesSameStyle)
				{
					if (box.Border.TopLine.Style != LineStyle.None)
					{
						pdfWriter.SetLineStyle(box.Border.TopLine);
						// In the flipped frame Location.Y is the bottom edge, so the top side lies
						// at Location.Y + Size.Height.
						pdfWriter.DrawLine(new PointF(Location.X, Location.Y + Size.Height),
							new PointF(Location.X + Size.Width, Location.Y + Size.Height));
					}
					if (box.Border.LeftLine.Style != LineStyle.None)
					{
						pdfWriter.SetLineStyle(box.Border.LeftLine);
						pdfWriter.DrawLine(Location, new PointF(Location.X, Location.Y + Size.Height));
					}
					if (box.Border.RightLine.Style != LineStyle.None)
					{
						pdfWriter.SetLineStyle(box.Border.RightLine);
						pdfWriter.DrawLine(new PointF(Location.X + Size.Width, Location.Y),
							new PointF(Location.X + Size.Width, Location.Y + Size.Height));
					}
					if (box.Border.BottomLine.Style != LineStyle.None)
					{
						pdfWriter.SetLineStyle(box.Border.BottomLine);
						pdfWriter.DrawLine(new PointF(Location.X, Location.Y),
							new PointF(Location.X + Size.Width, Location.Y));
					}
				}
				else
				{
					if (box.Border.All.Style != LineStyle.None)
					{
						pdfWriter.SetLineStyle(box.Border.All);
						pdfWriter.DrawRectangle(Location, Size);
					}
				}
			}
		}
	}
	#endregion

	#region AdvancedTextPdfAdapter
	/// <summary>
	/// Exports AdvancedText controls by letting their formatted text lay itself out and calling
	/// back into a builder that writes each run to the PDF.
	/// </summary>
	public class AdvancedTextPdfAdapter : BoxPdfAdapter
	{
		private AdvancedText AdvancedText
		{
			get { return control as AdvancedText; }
		}

		public AdvancedTextPdfAdapter(ReportControl control) : base(control) {}

		public override void RenderContent(PdfWriter pdfWriter)
		{
			GarteTo.Framework.Text.FormattedText formattedText = ((AdvancedText)control).GetFormattedText();
			PdfFormattedTextBuilder builder = new PdfFormattedTextBuilder(pdfWriter, ContentRectangle, AdvancedText);
			VectorRectangle bounds;
			// For 90 or 270 degrees the layout area swaps width and height. Example: a 200 by 50
			// control with margins of 5 on every side gives 190 by 40 at angle 0 and 40 by 190 at
			// angle 90.
			if (AdvancedText.Angle % 180 == 0)
				bounds = new VectorRectangle(0,0, AdvancedText.Size.Width - AdvancedText.Margins.Left - AdvancedText.Margins.Right, AdvancedText.Size.Height - AdvancedText.Margins.Bottom - AdvancedText.Margins.Top);
			else		
				bounds = new VectorRectangle(0,0, AdvancedText.Size.Height - AdvancedText.Margins.Bottom  - AdvancedText.Margins.Top, AdvancedText.Size.Width - AdvancedText.Margins.Left - AdvancedText.Margins.Right);

			// Build drives the builder below; it measures through GetTextMetric and reports each
			// line through NewLine before that line's text runs arrive at OutText.
			formattedText.Build(builder, bounds);
		}

		/// <summary>
		/// Receives layout callbacks; only NewLine, OutText, OutLine and GetTextMetric do work, and
		/// the paragraph and build markers are ignored.
		/// </summary>
		private class PdfFormattedTextBuilder : GarteTo.Framework.Text.IFormattedTextBuilder
		{
            private GarteTo.Writers.Pdf.PdfWriter pdfWriter;
			private VectorRectangle contentRectangle;
			private AdvancedText control;
			/// <summary>
			/// Top-down Y of the current line, set by NewLine and read by OutText; it starts at 0
			/// until the first NewLine.
			/// </summary>
			private double curY;

			public PdfFormattedTextBuilder(PdfWriter pdfWriter, VectorRectangle contentRectangle, AdvancedText control) 
			{
				this.pdfWriter = pdfWriter;
				this.contentRectangle = contentRectangle;
				this.control = control;
			}

			public void StartBuild()
			{
			}

			public void OutText(string text, GarteTo.Framework.Text.TextStyle style, GarteTo.Framework.Text.TextMetric metric, double shift, StringFormat format)
			{
				// Flips the line's Y inside the content rectangle: with a content height of 100
				// and curY 20, localY is 80, and the run's box starts at 80 minus the descent.
				double localY = contentRectangle.Height - curY;
				VectorRectangle bounds = new VectorRectangle(shift, localY - metric.Descent, metric.Width, metric.Height);
				GarteTo.Framework.Drawing.FontDescriptor descriptor = new FontDescriptor(style.Font);
				pdfWriter.OutText(text, contentRectangle, bounds, descriptor, style.TextColor, control.Angle);
			}

			/// <summary>
			/// Explicit interface version without a StringFormat; it forwards with a null format.
			/// </summary>
			void GarteTo.Framework.Text.IFormattedTextBuilder.OutText(string text, GarteTo.Framework.Text.TextStyle style, GarteTo.Framework.Text.TextMetric metric, double shift)
			{
				OutText(text, style, metric, shift, null);
			}

			/// <summary>
			/// Works from the control's top-down position plus margins instead of the content
			/// rectangle, then flips by the page height. Subtracting the width shifts the line down
			/// by its thickness, while the pen gets half that width.
			/// </summary>
			public void OutLine(System.Drawing.Color color, double width, double startX, double endX, double y)
			{
				PointF location = new PointF((float)(startX + control.Margins.Left + control.Location.X), (float)(y + control.Location.Y + control.Margins.Top));
				location = new PointF(location.X, (float)(((ReportControl)control.Page).Size.Height - location.Y - width));
				pdfWriter.SetLineStyle(new BorderLine(LineStyle.Solid, color, width / 2));
				pdfWriter.DrawLine(location, new PointF(location.X + (float)(endX - startX), location.Y));
			}

			/// <summary>
			/// Heights and ascent come from the style's own font, while the width comes from
			/// measuring the same text again in the writer's measuring font.
			/// </summary>
			public GarteTo.Framework.Text.TextMetric GetTextMetric(string text, GarteTo.Framework.Text.TextStyle style)
			{
				using (Graphics g = PdfWriter.GetTempGraphics())
				{
                    GarteTo.Framework.Text.GDIPlusFormattedTextBuilder builder = new GarteTo.Framework.Text.GDIPlusFormattedTextBuilder(g);
					GarteTo.Framework.Text.TextMetric metric = builder.GetTextMetric(text, style);
					// The width is measured in the writer's measuring font; the heights come from the size.
					return new GarteTo.Framework.Text.TextMetric(builder.GetTextMetric(text, new GarteTo.Framework.Text.TextStyle(PdfWriter.GetTempFont(style.Font))).Width, metric.Height, metric.Ascent);
				}
			}

			public void EndParagraph()
			{
			}

			/// <summary>
			/// Only the Y of the line start is kept; X positions reach OutText as the shift
			/// argument.
			/// </summary>
			public void NewLine(Vector startPoint, GarteTo.Framework.Text.TextMetric lineMetric)
			{
				curY = startPoint.Y;
			}

			public void StartParagraph()
			{
			}

			public void EndBuild()
			{
			}

			public void NewParagraph(GarteTo.Framework.Text.ParagraphStyle style)
			{
			}
		}
	}
	#endregion

	#region PicturePdfAdapter
	/// <summary>
	/// Exports Picture controls; the fill and border still come from BoxPdfAdapter.Render.
	/// </summary>
	public class PicturePdfAdapter : BoxPdfAdapter
	{
		public PicturePdfAdapter(ReportControl control) : base(control)	{ }

		/// <summary>
		/// Copies the image into a new Bitmap so the rotation never changes the picture's own
		/// image. Only 90, 180 and 270 after % 360 rotate anything; a negative angle such as -90
		/// stays -90 under C#'s % and is left unrotated.
		/// </summary>
		private Image CreateImage(Picture p)
		{
			Bitmap bmp = new Bitmap(p.Image);
			Image img = bmp;
			int angle = p.Angle % 360;
			if (angle == 90)
			{
				img.RotateFlip(RotateFlipType.Rotate90FlipNone);
			}
			else if (angle == 180)
			{
				img.RotateFlip(RotateFlipType.Rotate180FlipNone);
			}
			if (angle == 270)
			{
				img.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
			
			return img;
		}

		public override void RenderContent(PdfWriter pdfWriter)
		{
			Picture p = control as Picture;
			// Without an image, no content is drawn, but the fill and border are still painted.
			if (p.Image == null) return;
			Image image = p.Image;
			if (p.Angle % 360 != 0) image = CreateImage(p);
			if (p.SizeMode == PictureSizeMode.Stretch)
			{
				pdfWriter.DrawImage(
					image, 
					(PointF)((Vector)Location + p.ContentRectangle.Location), 
					(SizeF)p.ContentRectangle.Size);
			}
			else if (p.SizeMode == PictureSizeMode.Uniform)
			{
				// Zoom scales the image proportionally so it fits the content rectangle.
				float maxSize = (float)Math.Min(
					p.ContentRectangle.Size.Width / image.Width,
					p.ContentRectangle.Size.Height / image.Height);
				// Example: a 200 by 100 content area and a 400 by 100 image give a scale of
				// min(0.5, 1) = 0.5, so the image is drawn 200 by 50.
				pdfWriter.DrawImage(
					image,
					(PointF)((Vector)Location + p.ContentRectangle.Location),
					new SizeF(image.Width * maxSize, image.Height * maxSize));
			}
			else
			{
				// Other size modes take the position and size from the Picture itself; the Y is
				// flipped inside the control as height - Y - image height.
				Vector imagePos = p.GetImagePosition();
				Vector imageSize = p.GetImageSize();
				Vector imageLoc = (Vector)Location + new Vector(imagePos.X, Size.Height - imagePos.Y - imageSize.Height);
				pdfWriter.DrawImage(
					image,
					(PointF)imageLoc,
					(SizeF)imageSize);
			}
		}
	}
	#endregion

	#region ReportControlPdfAdapter
	/// <summary>
	/// Exports any control by painting it into a bitmap with its own Paint method and placing that
	/// bitmap on the page.
	/// </summary>
	public class ReportControlPdfAdapter : PdfAdapter
	{
		public ReportControlPdfAdapter(ReportControl control) : base(control){}

		public override void Render(PdfWriter pdfWriter)
		{
            // Controls with a width or height of 0.01 or less are skipped, apart from their
            // hyperlink.
            const double e = 0.01;
            this.WriteHyperlink(pdfWriter);
            double width = this.control.Size.Width, height = this.control.Size.Height;
            if (width > e && height > e)
            {
                // The bitmap is at least one pixel wide and two pixels taller than the control. At
                // 300 dpi with GraphicsUnit.Document, which is 1/300 inch, one drawing unit covers
                // one pixel.
                Bitmap picture = new Bitmap(Math.Max(1, (int)width), (int)height + 2);
                picture.SetResolution(300, 300);

                using (Graphics g = Graphics.FromImage(picture))
                {
                    g.PageUnit = GraphicsUnit.Document;
                    // White background, so areas the control leaves unpainted do not come out
                    // transparent.
                    g.FillRectangle(Brushes.White, 0, 0, (float)this.control.Bounds.Width, (float)this.control.Bounds.Height);
                    // The control paints at its place on the page; the offset brings it to the bitmap's origin.
                    this.control.Paint(new PaintArguments(g, this.control.Bounds) { Offset = -this.control.VisualBounds.Location });
                }
                // The bitmap is scaled to the control's size at its flipped location.
                pdfWriter.DrawImage(picture, this.Location, this.Size);
            }
		}
	}
	#endregion

	#region ShapePdfAdapter
	/// <summary>
	/// Exports Shape controls by tracing the shape's outline as straight segments and then filling
	/// and/or stroking it.
	/// </summary>
	public class ShapePdfAdapter : BoxPdfAdapter
	{
		public ShapePdfAdapter(ReportControl control) : base(control) { }

		private void SetLineStyle(PdfWriter pdfWriter, BorderLine line)
		{
			pdfWriter.SetPathColor(line.Color);
			switch (line.Style)
			{
				case LineStyle.Solid:
					pdfWriter.SetLineParams(line.Width, "");
					break;
				case LineStyle.DashDot:
					pdfWriter.SetLineParams(line.Width, "3");
					break;
				case LineStyle.DashDotDot:
					pdfWriter.SetLineParams(line.Width, "3 2 1 2");
					break;
				case LineStyle.Dash:
					pdfWriter.SetLineParams(line.Width, "2");
					break;
			}
		}

		public override void Render(PdfWriter pdfWriter)
		{
			WriteHyperlink(pdfWriter);
			Shape shape = control as Shape;
			if (shape.ShapeStyle != null) 
			{
				GraphicsPath path = shape.ShapeStyle.CreatePath((RectangleF)(shape.Bounds));
				// Flatten turns curves into line segments, so MoveTo and LineTo are enough to
				// trace the whole outline.
				path.Flatten();
				pdfWriter.SetLineStyle(shape.Line);
				// Each point is flipped by the page height, the same conversion the base
				// constructor uses.
				pdfWriter.MoveTo(new PointF(path.PathPoints[0].X,
					(float)(((ReportControl)shape.Page).Size.Y - path.PathPoints[0].Y)));
				for (int i = 1; i < path.PathPoints.Length; i++)
				{
					pdfWriter.LineTo(new PointF(path.PathPoints[i].X,
						(float)(((ReportControl)shape.Page).Size.Y - path.PathPoints[i].Y)));
				}

				if (shape.Fill != null && !(shape.Fill is EmptyFill))
				{
					pdfWriter.SetTextColor(shape.Fill.GetReplaceColor());
					// The PDF operator b closes, fills and strokes the path, and f only fills it,
					// so the outline is stroked only when the shape has a visible line style.
					if (shape.Line.Style != LineStyle.None) pdfWriter.WriteLine("b");
					else pdfWriter.WriteLine("f");
				}
				else
				{
					pdfWriter.DrawPath();
				}
			}
		}
	}
	#endregion

	#region TextBoxPdfAdapter
	/// <summary>
	/// Exports TextBox controls by measuring every character's box with GDI+ and writing the
	/// characters one at a time at those positions.
	/// </summary>
	public class TextBoxPdfAdapter : BoxPdfAdapter
	{
		public TextBoxPdfAdapter(ReportControl control) : base(control) {}

		/// <summary>
		/// Maps the nine ContentAlignment values to horizontal Alignment and vertical LineAlignment
		/// as Near, Center or Far; any other value keeps the StringFormat defaults.
		/// </summary>
		private StringFormat GetStringFormat(TextBox t)
		{
			StringFormat retVal = new StringFormat();
			retVal.Trimming = t.StringTrimming;
			retVal.FormatFlags = StringFormatFlags.LineLimit;
			
			if (t.RightToLeft) 
				retVal.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			switch (t.TextAlign)
			{
				case ContentAlignment.BottomCenter:
					retVal.Alignment = StringAlignment.Center;
					retVal.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					retVal.Alignment = StringAlignment.Near;
					retVal.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					retVal.Alignment = StringAlignment.Far;
					retVal.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.MiddleCenter:
					retVal.Alignment = StringAlignment.Center;
					retVal.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					retVal.Alignment = StringAlignment.Near;
					retVal.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					retVal.Alignment = StringAlignment.Far;
					retVal.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					retVal.Alignment = StringAlignment.Center;
					retVal.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopLeft:
					retVal.Alignment = StringAlignment.Near;
					retVal.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					retVal.Alignment = StringAlignment.Far;
					retVal.LineAlignment = StringAlignment.Near;
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Returns one rectangle per character other than CR or LF, in text order, relative to the
		/// margin-reduced layout area. Characters are measured in blocks of 32 because GDI+
		/// MeasureCharacterRanges accepts at most 32 ranges per call.
		/// </summary>
		private VectorRectangle[] GetRectangleRange(TextBox t)
		{
			using (Graphics g = PdfWriter.GetTempGraphics())
			{
				StringFormat format = GetStringFormat(t);
				System.Drawing.Font font = PdfWriter.GetTempFont(t.Font).GetFont();
				VectorRectangle textRect;
				if (t.Angle % 180 == 0)
					textRect = new VectorRectangle(0, 0, t.Size.Width - t.Margins.Right - t.Margins.Left, t.Size.Height - t.Margins.Bottom - t.Margins.Top);
				else
					textRect = new VectorRectangle(0, 0, t.Size.Height - t.Margins.Bottom - t.Margins.Top, t.Size.Width - t.Margins.Right - t.Margins.Left);

				string text = t.Text;
				int position = 0;
				int index = 0;
				// Sized by the text without CR and LF, matching the stripped string that
				// RenderContent indexes.
				VectorRectangle[] retVal = new VectorRectangle[text.Replace("\r", "").Replace("\n", "").Length];
		
				format.SetMeasurableCharacterRanges(new CharacterRange[] {new CharacterRange(0, 1)});
				format.FormatFlags |= StringFormatFlags.LineLimit;
				format.FormatFlags |= StringFormatFlags.FitBlackBox;
				// The first character is measured as a probe; if it has no bounds with LineLimit
				// set, the XOR clears that flag, which both GetStringFormat and the line above
				// have set.
				if (g.MeasureCharacterRanges(text, font, (RectangleF)textRect, format)[0].GetBounds(g).IsEmpty)
				{
					format.FormatFlags ^= StringFormatFlags.LineLimit;
				}

				while (position < text.Length)
				{
					const int blockSize = 32;

					// length counts the characters in this block other than CR and LF, and limit
					// counts all the raw characters in the block; their difference is the number
					// of line breaks skipped.
					int length = 
						(text.Length > position + blockSize) ?
						text.Substring(position, blockSize).Replace("\r", "").Replace("\n", "").Length :
						text.Substring(position).Replace("\r", "").Replace("\n", "").Length;
					int limit = (text.Length > position + blockSize) ? blockSize : (text.Length - position);

					CharacterRange[] ranges = new CharacterRange[length];
					int i = 0;
					for (int j = 0; j < limit; j++)
					{
						if ((text[position + j] == '\r') || (text[position + j] == '\n')) continue;
						ranges[i++] = new CharacterRange(position + j, 1);
					}

					format.SetMeasurableCharacterRanges(ranges);
					Region[] regions = g.MeasureCharacterRanges(text, font, (RectangleF)textRect, format);

                    for (int k = 0; k < regions.Length; k++)
					{
						// index holds the CR and LF count from earlier blocks, so subtracting it
						// maps into the compacted array. Example: if the first 32 characters hold
						// two breaks, index becomes 2, and the second block's first region lands
						// at 32 + 0 - 2 = 30.
						retVal[(position + k) - index] = (VectorRectangle)regions[k].GetBounds(g);
					}

					index += (limit - length);
					position += blockSize;
				}
				
				return retVal;	
			}
		}

		/// <summary>
		/// Text is black unless a real TextFill is set; the measured top-down Y is flipped inside
		/// the content rectangle's height.
		/// </summary>
		private void WriteText(PdfWriter pdfWriter, string text, VectorRectangle bounds, TextBox t)
		{
			Color color = Color.Black;; 
			if (t.TextFill != null && !(t.TextFill is EmptyFill))
				color = t.TextFill.GetReplaceColor();
			VectorRectangle textBounds = new VectorRectangle(
				new Vector(bounds.X, ContentRectangle.Height - bounds.Y - bounds.Height),
				bounds.Size);
			pdfWriter.OutText(text, ContentRectangle, textBounds, t.Font, color, t.Angle);
		}

		public override void RenderContent(PdfWriter pdfWriter)
		{
			TextBox t = control as TextBox;
			// A control that is not a TextBox, or empty text, produces no content.
			if (t == null || t.Text.Length == 0) return;
			
			string text = t.Text.Replace("\r", "").Replace("\n", "");
			VectorRectangle[] boundses = GetRectangleRange(t);
		
			if (boundses.Length <= 0) return;
			StringBuilder strBuilder = new StringBuilder(text[0].ToString());
			VectorRectangle rect = boundses[0];
			for (int i = 1; i < boundses.Length; i++)
			{
				// Each pass writes the previous character at its rounded measured rectangle; the
				// StringBuilder never holds more than one character.
				WriteText(pdfWriter, strBuilder.ToString(),
					new VectorRectangle(new Rectangle((int)Math.Round(rect.X), (int)Math.Round(rect.Y), (int)Math.Round(rect.Width), (int)Math.Round(rect.Height))), t);
				strBuilder = new StringBuilder(text[i].ToString());
				rect = boundses[i];
			}
			if (strBuilder.Length > 0)
			{
				// Writes the last character, which the loop only stores.
				WriteText(pdfWriter, strBuilder.ToString(),
					new VectorRectangle(new Rectangle((int)Math.Round(rect.X), (int)Math.Round(rect.Y), (int)Math.Round(rect.Width), (int)Math.Round(rect.Height))), t);
			}
		}
	}
	#endregion

	#region RichTextPdfAdapter
	/// <summary>
	/// Exports RichText as its plain text in the content rectangle, using a fixed Arial 12 in black
	/// at angle 0 with CRLF pairs reduced to CR.
	/// </summary>
	public class RichTextPdfAdapter : BoxPdfAdapter
	{
		public RichTextPdfAdapter(ReportControl control) : base(control) {}

        public override void RenderContent(PdfWriter pdfWriter)
		{
			RichText t = control as RichText;
			if (t.Text.Length > 0)
			{
				VectorRectangle bounds = ContentRectangle;
				pdfWriter.OutText(t.Text.Replace("\r\n", "\r"), bounds, new VectorRectangle(new Vector(0, 0), bounds.Size), new FontDescriptor("Arial", 12), Color.Black, 0);
			}
		}
	}
	#endregion
}
