/*
 * Renders a report's rich-text control into an XPS page canvas by turning its formatted text into
 * a WPF FlowDocument hosted in a borderless RichTextBox. RenderContent lets the control's
 * FormattedText lay itself out against a nested builder, which collects runs, line breaks and
 * paragraph alignment into the FlowDocument and tracks the vertical span the laid-out lines cover.
 * That span, the control's margins, its rotation angle and its content alignment then fix the
 * textbox's size and the canvas offset at which it is placed. Text measurement during layout goes
 * through GDI+, while the final drawing is done by WPF.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Text;
using GarteTo.Reporting.DOM;

using Unit = GarteTo.Framework.Drawing.Unit;
using Vector = GarteTo.Framework.Drawing.Vector;

namespace GarteTo.Reporting.Export.Xps.Adapters
{
	/// <summary>
	/// Extends the box adapter so that fill and border come from the base Render while this class
	/// supplies only the text between them.
	/// </summary>
	public class AdvancedTextXpsAdapter : BoxXpsAdapter
	{
		/// <summary>
		/// Класс для отображения XPS-документа
		/// </summary>
		private class XpsFormattedTextBuilder : IFormattedTextBuilder
		{
			private VectorRectangle contentRectangle;
			private AdvancedText control;
			private FlowDocument flowDocument;
			private Paragraph paragraph;
			/// <summary>
			/// True right after StartParagraph, so the first NewLine of a paragraph adds no
			/// LineBreak and only later lines do.
			/// </summary>
			private bool paragraphStart;
			/// <summary>
			/// Start at the extreme values so the first NewLine overwrites both through Min and
			/// Max; if NewLine is never called, EndY minus StartY stays hugely negative.
			/// </summary>
			private double startY = double.MaxValue;
			private double endY = double.MinValue;

			/// <summary>
			/// Создает экземпляр класса <see cref="XpsFormattedTextBuilder"/>
			/// </summary>
			/// <param name="flowDocument">Xps-документ</param>
			/// <param name="contentRectangle">Прямоугольник, выделенный для текста в базовых координатах</param>
			public XpsFormattedTextBuilder(FlowDocument flowDocument, VectorRectangle contentRectangle, AdvancedText control)
			{
				this.flowDocument = flowDocument;
				this.contentRectangle = contentRectangle;
				this.control = control;
			}

			/// <summary>
			/// Старт формирования
			/// </summary>
			public void StartBuild()
			{
			}

			/// <summary>
			/// Выводит строку текста
			/// </summary>
			/// <param name="text">Cтрока</param>
			/// <param name="style">Стиль</param>
			/// <param name="metric">Метрика строки</param>
			/// <param name="shift">Сдвиг</param>
			/// <param name="format">Формат</param>
			public void OutText(string text, TextStyle style, TextMetric metric /*in base units*/, double shift /*in base units*/, StringFormat format)
			{
				// Only the text and style are used; metric, shift and format are ignored, so
				// horizontal placement within the line is left to WPF's own paragraph layout.
				// Requires StartParagraph to have created the paragraph first.
				Run run = new Run(text);
				SetTextStyle(run, style);
				paragraph.Inlines.Add(run);
			}

			/// <summary>
			/// Copies colours, font family, size, underline, strikeout, italic and bold from the
			/// report style onto the WPF run; flags other than FontStyleMode.On leave the run's
			/// default.
			/// </summary>
			private void SetTextStyle(Run run, TextStyle style)
			{
				TextDecorationCollection decorations = new TextDecorationCollection();
				run.TextDecorations = decorations;
				run.Background = new System.Windows.Media.SolidColorBrush(DrawingFunctions.ColorToColor(style.BackgroundColor));
				run.Foreground = new System.Windows.Media.SolidColorBrush(DrawingFunctions.ColorToColor(style.TextColor));
				// Report font sizes are in points, while WPF font sizes are in pixels, hence the
				// conversion.
				run.FontSize = Unit.Convert(style.Font.Size, Unit.Point, Unit.Pixel);
				run.FontFamily = new System.Windows.Media.FontFamily(style.Font.FamilyName);
				// Underline is read from the style itself, whereas strikeout, italic and bold are
				// read from the style's font.
				if (style.Underline == FontStyleMode.On)
				{
					TextDecoration decorationUnderManded = new TextDecoration();
					decorationUnderManded.Location = TextDecorationLocation.Underline;
					// Uses the text colour brush, and because the thickness unit is
					// FontRecommended, the width of 1 scales the font's own recommended decoration
					// thickness.
					decorationUnderManded.Pen = new System.Windows.Media.Pen(run.Foreground, 1);
					decorationUnderManded.PenThicknessUnit = TextDecorationUnit.FontRecommended;
					decorations.Add(decorationUnderManded);
				}
				if (style.Font.Strikeout == FontStyleMode.On)
				{
					TextDecoration decorationUnderManded = new TextDecoration();
					decorationUnderManded.Location = TextDecorationLocation.Strikethrough;
					decorationUnderManded.Pen = new System.Windows.Media.Pen(run.Foreground, 1);
					decorationUnderManded.PenThicknessUnit = TextDecorationUnit.FontRecommended;
					decorations.Add(decorationUnderManded);
				}
				if (style.Font.Italic == FontStyleMode.On)
				{
					run.FontStyle = FontStyles.Italic;
				}
				if (style.Font.Bold == FontStyleMode.On)
				{
					run.FontWeight = FontWeights.Bold;
				}
			}

			/// <summary>
			/// Explicit interface form without a StringFormat; it forwards to the public overload
			/// with a null format, which that overload does not use anyway.
			/// </summary>
			void IFormattedTextBuilder.OutText(string text, TextStyle style, TextMetric metric, double shift)
			{
				OutText(text, style, metric, shift, null);
			}

			/// <summary>
			/// Выводит линию
			/// </summary>
			/// <param name="color">Цвет линии</param>
			/// <param name="width">Ширина линии , в базовых единицах</param>
			/// <param name="startX">Начало линии по Х , в базовых единицах</param>
			/// <param name="endX">Конец линии по Х , в базовых единицах</param>
			/// <param name="y">Координата Y середины линии , в базовых единицах</param>
			public void OutLine(Color color, double width /*in base units*/, double startX /*in base units*/, double endX /*in base units*/, double y /*in base units*/)
			{
			}

			/// <summary>
			/// Получает метрику текста
			/// </summary>
			/// <param name="text">Текст</param>
			/// <param name="style">Стиль текста</param>
			/// <returns>Метрика текста</returns>
			public TextMetric GetTextMetric(string text, TextStyle style)
			{
				// Measures with a throwaway GDI+ builder on a tiny bitmap, with the page unit set
				// to Document (1/300 inch), so line breaking is decided by GDI+ metrics even
				// though WPF draws the result.
				using (Bitmap bitmap = new Bitmap(8, 8))
				{
					using (Graphics graphics = Graphics.FromImage(bitmap))
					{
						graphics.PageUnit = GraphicsUnit.Document;
						GDIPlusFormattedTextBuilder tmpBuilder = new GDIPlusFormattedTextBuilder(graphics);
						return tmpBuilder.GetTextMetric(text, style);
					}
				}
			}

			/// <summary>
			/// Закончить строку
			/// </summary>
			public void EndParagraph()
			{
				// Appends the paragraph built since the last StartParagraph; calling it twice
				// without a new StartParagraph would add the same Paragraph object again.
				flowDocument.Blocks.Add(paragraph);
			}

			/// <summary>
			/// Начать новую строку
			/// </summary>
			/// <param name="startPoint">Координаты позиции курсора для новой строки</param>
			/// <param name="lineMetric">Метрика строки</param>
			public void NewLine(Vector startPoint /*in base units*/, TextMetric lineMetric /*in base units*/)
			{
				// Grows the covered vertical band line by line: a line at Y 100 with ascent 30 and
				// descent 10 gives 70..110, and a next line at Y 150 extends it to 70..160, so
				// EndY minus StartY is 90.
				startY = System.Math.Min(startY, startPoint.Y - lineMetric.Ascent);
				endY = System.Math.Max(endY, startPoint.Y + lineMetric.Descent);

				// Separates consecutive lines of the same paragraph with an explicit break, so WPF
				// keeps the report layout's line breaks instead of rewrapping the whole paragraph
				// as one line.
				if (!paragraphStart)
				{
					paragraph.Inlines.Add(new LineBreak());
				}
				else
				{
					paragraphStart = false;
				}
			}

			/// <summary>
			/// Старт новой строки
			/// </summary>
			public void StartParagraph()
			{
				// Creates the paragraph that OutText, NewLine, NewParagraph and EndParagraph all
				// write into, so it has to be called before any of them.
				paragraph = new Paragraph();
				paragraphStart = true;
			}

			/// <summary>
			/// Закончить формирование
			/// </summary>
			public void EndBuild()
			{
			}

			/// <summary>
			/// Начать новый параграф
			/// </summary>
			/// <param name="style">Стиль параграфа</param>
			public void NewParagraph(ParagraphStyle style)
			{
				// Alignment values other than these four leave the paragraph's default alignment
				// unchanged.
				switch (style.Alignment)
				{
					case ParagraphAlignment.Center:
						paragraph.TextAlignment = TextAlignment.Center;
						break;
					case ParagraphAlignment.Justify:
						paragraph.TextAlignment = TextAlignment.Justify;
						break;
					case ParagraphAlignment.Left:
						paragraph.TextAlignment = TextAlignment.Left;
						break;
					case ParagraphAlignment.Right:
						paragraph.TextAlignment = TextAlignment.Right;
						break;
				}
			}

			/// <summary>
			/// Получает ordinate верхней границы
			/// </summary>
			public double StartY
			{
				get 
				{
					return this.startY;
				}
			}

			/// <summary>
			/// Получает ordinate нижней границы
			/// </summary>
			public double EndY
			{
				get
				{
					return this.endY;
				}
			}
		}

		public AdvancedTextXpsAdapter(Options documentOptions)
			: base(documentOptions)
		{
		}

		/// <summary>
		/// Рисование текста компонента
		/// </summary>
		/// <param name="canvas">Поверхность рисования</param>
		/// <param name="control">Компонент, который рисуется</param>
		public override void RenderContent(Canvas canvas, ReportControl control, MediaFill fills)
		{
			// The control has to be an AdvancedText, because the cast throws otherwise.
			AdvancedText advancedText = (AdvancedText)control;

			FlowDocument flowDocument = new FlowDocument();
			flowDocument.LineHeight = 1.0;
			FormattedText text = ((AdvancedText)control).GetFormattedText();
			VectorRectangle contentRectangle = advancedText.ContentRectangle;
			XpsFormattedTextBuilder builder = new XpsFormattedTextBuilder(flowDocument, contentRectangle, advancedText);
			// The layout area starts at the origin and equals the control size minus the left,
			// right, top and bottom margins; the canvas position is added later by GetLocation.
			VectorRectangle rect = new VectorRectangle(0, 0, control.Size.Width - advancedText.Margins.Left - advancedText.Margins.Right,
				control.Size.Height - advancedText.Margins.Bottom - advancedText.Margins.Top);
			text.Build(builder, rect);

			// Background and border are cleared so that only the text shows; the fill and border
			// are drawn separately by the base Render around this call.
			RichTextBox textbox = new RichTextBox();
			textbox.Document = flowDocument;
			textbox.Background = null;
			textbox.BorderBrush = null;
			textbox.BorderThickness = new Thickness(0, 0, 0, 0);
			if (advancedText.RightToLeft)
			{
				textbox.FlowDirection = System.Windows.FlowDirection.RightToLeft;
			}

			// Padding of 5 pixels vertically and 7 pixels horizontally, in internal units; the box
			// is enlarged by twice each amount and GetLocation shifts it back by one amount, so
			// the text itself stays inside the control.
			double additionalInteralHeight = Unit.Convert(5, Unit.Pixel, Unit.InternalUnit);
			double additionalInteralWidth = Unit.Convert(7, Unit.Pixel, Unit.InternalUnit);
			double actualAlignHeight;
			// Runs before the sizes below are reassigned, so the rotation centre is half the
			// control's full size in pixels rather than half the final textbox size.
			RotateText(textbox, advancedText.Angle, control.Size.Width, control.Size.Height);

			// For a quarter turn, the textbox's own width runs along the control's height, so in
			// the other branch the width and height limits swap.
			if (advancedText.Angle == 0 || advancedText.Angle == 180)
			{
				// The text band's height is capped by the room inside the vertical margins; this
				// value also drives the vertical alignment in GetLocation.
				actualAlignHeight = System.Math.Min(builder.EndY - builder.StartY, control.Size.Height - advancedText.Margins.Top - advancedText.Margins.Bottom);
				// Math.Max keeps the size non-negative when margins exceed the control size or
				// when no line was laid out.
				textbox.Width = System.Math.Max(0, Unit.Convert(control.Size.Width + 2 * additionalInteralWidth - advancedText.Margins.Left - advancedText.Margins.Right, Unit.InternalUnit, Unit.Pixel));
				textbox.Height = System.Math.Max(0, Unit.Convert(actualAlignHeight + 2 * additionalInteralHeight, Unit.InternalUnit, Unit.Pixel));
			}
			else
			{
				actualAlignHeight = System.Math.Min(builder.EndY - builder.StartY, control.Size.Width - advancedText.Margins.Left - advancedText.Margins.Right);
				textbox.Width = System.Math.Max(0, Unit.Convert(control.Size.Height + 2 * additionalInteralWidth - advancedText.Margins.Top - advancedText.Margins.Bottom, Unit.InternalUnit, Unit.Pixel));
				textbox.Height = System.Math.Max(0, Unit.Convert(actualAlignHeight + 2 * additionalInteralHeight, Unit.InternalUnit, Unit.Pixel));
			}

			Vector location = GetLocation(advancedText.Angle, advancedText.TextAlign, control.Size, control.Location, actualAlignHeight, advancedText.Margins, additionalInteralHeight, additionalInteralWidth);

			// Canvas position is converted from internal units to pixels, matching the Width and
			// Height set above.
			Canvas.SetTop(textbox, Unit.Convert(location.Y, Unit.InternalUnit, Unit.Pixel));
			Canvas.SetLeft(textbox, Unit.Convert(location.X, Unit.InternalUnit, Unit.Pixel));
			canvas.Children.Add(textbox);
		}

		/// <summary>
		/// Computes the textbox's top-left canvas position as an offset from the control location.
		/// Only the top, middle and bottom rows of the alignment matter here, and any angle other
		/// than 0, 90, 180 or 270 gives no offset at all.
		/// </summary>
		private static Vector GetLocation(int angle, ContentAlignment aligment, Vector controlSize, Vector controlLocation, double AlignHeight, Margins margins, double vOffset, double hOffset)
		{
			Vector shift = new Vector(0,0);

			switch (angle)
			{
				case 0:
					{
						// Example for MiddleLeft with height 100, top and bottom margins 10,
						// AlignHeight 30, vOffset 5, left margin 4 and hOffset 7: X is 4 − 7 = −3
						// and Y is −5 + 10 + 40 − 15 = 30.
						shift.X += margins.Left - hOffset;
						shift.Y -= vOffset;

						if (aligment == ContentAlignment.TopCenter ||
							aligment == ContentAlignment.TopLeft ||
							aligment == ContentAlignment.TopRight)
						{
							shift.Y += margins.Top;
						}

						if (aligment == ContentAlignment.MiddleCenter ||
							aligment == ContentAlignment.MiddleLeft ||
							aligment == ContentAlignment.MiddleRight)
						{
							// Centres the band: the inner height is halved and half the text band
							// height is subtracted.
							shift.Y += margins.Top + (controlSize.Height - margins.Top - margins.Bottom) / 2 - AlignHeight / 2;
						}

						if (aligment == ContentAlignment.BottomCenter ||
							aligment == ContentAlignment.BottomLeft ||
							aligment == ContentAlignment.BottomRight)
						{
							shift.Y += margins.Top + (controlSize.Height - margins.Top - margins.Bottom) - AlignHeight;
						}
					}
					break;
				// The terms built from half the width minus half the height make up for the
				// quarter turn being made about the box's centre, which swaps its extent across
				// the two axes; the alignment offsets then move along X instead of Y.
				case 90:
					{
						shift.X += controlSize.Width / 2 - controlSize.Height / 2 + vOffset;
						shift.Y += controlSize.Width / 2 - controlSize.Height / 2 - hOffset + margins.Top;

						if (aligment == ContentAlignment.TopCenter ||
							aligment == ContentAlignment.TopLeft ||
							aligment == ContentAlignment.TopRight)
						{
							shift.X -= margins.Right;
						}

						if (aligment == ContentAlignment.MiddleCenter ||
							aligment == ContentAlignment.MiddleLeft ||
							aligment == ContentAlignment.MiddleRight)
						{
							shift.X -= margins.Right + (controlSize.Width - margins.Left - margins.Right) / 2 - AlignHeight /2;
						}

						if (aligment == ContentAlignment.BottomCenter ||
							aligment == ContentAlignment.BottomLeft ||
							aligment == ContentAlignment.BottomRight)
						{
							shift.X -= margins.Right + (controlSize.Width - margins.Left - margins.Right) - AlignHeight;
						}
					}
					break;
				// Mirrors the 0-degree case: the box is flipped about its centre, so offsets run
				// from the bottom margin and with opposite signs.
				case 180:
					{
						shift.X += hOffset - margins.Right;
						shift.Y += vOffset;

						if (aligment == ContentAlignment.TopCenter ||
							aligment == ContentAlignment.TopLeft ||
							aligment == ContentAlignment.TopRight)
						{
							shift.Y -= margins.Bottom;
						}

						if (aligment == ContentAlignment.MiddleCenter ||
							aligment == ContentAlignment.MiddleLeft ||
							aligment == ContentAlignment.MiddleRight)
						{
							shift.Y -= margins.Bottom + (controlSize.Height - margins.Top - margins.Bottom) / 2 - AlignHeight / 2;
						}

						if (aligment == ContentAlignment.BottomCenter ||
							aligment == ContentAlignment.BottomLeft ||
							aligment == ContentAlignment.BottomRight)
						{
							shift.Y -= margins.Bottom + (controlSize.Height - margins.Top - margins.Bottom) - AlignHeight;
						}
					}
					break;
				// Mirrors the 90-degree case with the signs reversed, measuring the alignment
				// offset from the left margin.
				case 270:
					{
						shift.X -= controlSize.Width / 2 - controlSize.Height / 2 + vOffset;
						shift.Y -= controlSize.Width / 2 - controlSize.Height / 2 - hOffset + margins.Bottom;

						if (aligment == ContentAlignment.TopCenter ||
							aligment == ContentAlignment.TopLeft ||
							aligment == ContentAlignment.TopRight)
						{
							shift.X += margins.Left;
						}

						if (aligment == ContentAlignment.MiddleCenter ||
							aligment == ContentAlignment.MiddleLeft ||
							aligment == ContentAlignment.MiddleRight)
						{
							shift.X += margins.Left + (controlSize.Width - margins.Left - margins.Right) / 2 - AlignHeight / 2;
						}

						if (aligment == ContentAlignment.BottomCenter ||
							aligment == ContentAlignment.BottomLeft ||
							aligment == ContentAlignment.BottomRight)
						{
							shift.X += margins.Left + (controlSize.Width - margins.Left - margins.Right) - AlignHeight;
						}
					}
					break;
			}

			return shift.Add(controlLocation);
		}

		/// <summary>
		/// Sets a pixel size and rotates the box by the angle in degrees; since RenderTransform is
		/// applied after layout, the canvas still positions the unrotated box, which is why
		/// GetLocation has to compensate.
		/// </summary>
		private static void RotateText(RichTextBox textbox, int angle, double width, double height)
		{
			textbox.Width = Unit.Convert(width, Unit.InternalUnit, Unit.Pixel);
			textbox.Height = Unit.Convert(height, Unit.InternalUnit, Unit.Pixel);
			System.Windows.Media.RotateTransform rt = new System.Windows.Media.RotateTransform(angle);
			rt.CenterX = textbox.Width / 2;
			rt.CenterY = textbox.Height / 2;
			textbox.RenderTransform = rt;
		}
	}
}
