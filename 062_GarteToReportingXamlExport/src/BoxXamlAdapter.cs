/*
 * Turns a report Box into a XAML Rectangle on the page canvas, with position and size converted
 * from the report's internal units to pixels. ExportControl first sets geometry and any hyperlink.
 * It then fills the rectangle either with an ImageBrush, for pictures, barcodes or boxes flagged
 * for image export, or with the box's own fill. Finally it adds the border: a single stroke on the
 * rectangle when all lines share one style, otherwise separate Line elements appended to the
 * rectangle's parent. ExportFilter must already be attached through the base class, because the
 * hyperlink and WinRT branches read it.
 */
using System;
using System.Drawing;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Xaml.Export
{
	public class BoxXamlAdapter : XamlAdapter
	{
		/// <summary>
		/// Создает элемент документа Xaml соответствующий элементу отчета Box.
		/// </summary>
		/// <param name="pageTag">Родительский элемент документа Xaml.</param>
		/// <param name="reportControl">Элемент отчета.</param>
		/// <param name="context">Контекст в котором происходит экспорт.</param>
		/// <returns>Созданный элемент документа Xml.</returns>
		protected override XmlElement ExportControl(XmlElement pageTag, ReportControl reportControl, IXamlContext context)
		{
			// The cast uses as, so reportControl must be a Box; any other type leaves control null
			// and the Size access below fails.
			Box control = reportControl as Box;
			XmlElement rectTag = XamlBuilder.CreateChildElement(pageTag, "Rectangle");
			
			// Width and height are converted to pixels here. The location goes through
			// ConvertInternalUnitToPixel at the attribute call instead.
			double width = Unit.Convert(control.Size.Width, Unit.InternalUnit, Unit.Pixel);
			double height = Unit.Convert(control.Size.Height, Unit.InternalUnit, Unit.Pixel);

			if (!string.IsNullOrEmpty(reportControl.Hyperlink))
			{
				XamlBuilder.WriteHyperLink(rectTag, ExportFilter, reportControl);
			}

			// SetBorder may later overwrite these four geometry attributes when all border lines
			// share one style.
			rectTag.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(control.Location.X));
			rectTag.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(control.Location.Y));
			rectTag.SetAttribute("Width", XamlBuilder.ToFormattedString(width));
			rectTag.SetAttribute("Height", XamlBuilder.ToFormattedString(height));
			rectTag.SetAttribute("FlowDirection", "LeftToRight");
			
			if (ExportAsImage(control))
			{
				// This is XAML property-element syntax: the brush becomes a child of a
				// Rectangle.Fill element rather than an attribute.
				XmlElement fillTag = XamlBuilder.CreateChildElement(rectTag, string.Format("{0}.{1}", "Rectangle", "Fill"));
				XmlElement brushTag = XamlBuilder.CreateChildElement(fillTag, "ImageBrush");
				// WinRT brushes carry the document and resource IDs as attributes in the extenders
				// namespace. Every other export type points ImageSource at a URL supplied by the
				// context.
				if (ExportFilter.ExportType == ExportType.WinRT)
				{
					brushTag.SetAttribute("ReportImageInfo.DocumentID", XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType), context.GetDocumentID());
					brushTag.SetAttribute("ReportImageInfo.ResourceID", XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType), context.GetResourceID(control));
				}
				else
				{
					brushTag.SetAttribute("ImageSource", context.GetUrl(control));
				}

				if (control is Picture)
				{
					// Only PictureSizeMode.Stretch maps to Fill. Every other size mode becomes
					// Uniform, which keeps the aspect ratio.
					brushTag.SetAttribute("Stretch", (control as Picture).SizeMode == PictureSizeMode.Stretch ? "Fill" : "Uniform");
				}
			}
			else
			{
				// A null fill or an EmptyFill writes no fill at all, so the rectangle stays
				// unfilled. Image export skips this branch entirely.
				if (control.Fill != null)
				{
					if (!(control.Fill is GarteTo.Framework.Drawing.EmptyFill))
					{
						XamlBuilder.WriteFill(rectTag, control.Location, control.Size, control.Fill, "Fill", 0, 0, context);
					}
				}
			}

			// A border is written only when it exists and is not empty. Otherwise the rectangle
			// has no stroke.
			if (control.Border != null)
			{
				if (!(control.Border.IsEmpty))
				{
					SetBorder(rectTag, control);
				}
			}
			return rectTag;
		}

		/// <summary>
		/// Проверяет, нужно ли экспортировать текущий элемент отчета в виде изображения Xaml.
		/// </summary>
		/// <param name="box">Экспортируемый элемент отчета.</param>
		/// <returns>true - нужно экспортировать текущий элемент отчета в виде изображения Xaml, false - в противном случае.</returns>
		private static bool ExportAsImage(Box box)
		{
			// ExportAsPictureInXaml lets any Box opt into image export, not only Picture and
			// BarCode.
			return box is Picture || box is BarCode || box.ExportAsPictureInXaml;
		}

		/// <summary>
		/// Создает рамку вокруг элемента документа Xaml.
		/// </summary>
		/// <param name="rectTag">Указывает на элемент документа Xaml, вокруг которого должна быть нарисована рамка.</param>
		/// <param name="box">Элемент отчета, чья рамка должна быть создана.</param>
		protected void SetBorder(XmlElement rectTag, Box box)
		{
			if (box.Border != null)
			{
				// In ExportControl the rectangle was created as a child of the page, so parentTag
				// is the page element. Non-uniform borders are drawn there as siblings of the
				// rectangle.
				XmlElement parentTag = rectTag.ParentNode as XmlElement;

				if (box.Border.AllLinesSameStyle)
				{
					// Вычисляем координаты элемента наиболее подходящие для отрисовки границ всеми линиями одного стиля
					double borderWidth = Unit.Convert(box.Border.BottomLine.Width, Unit.Pixel,
													 Unit.InternalUnit);
					// The bottom line's width stands for all four sides. The rectangle grows by
					// one border width and shifts by half of it, so the stroke straddles the box
					// edge. Example: borderWidth 2, X 10 and Width 100 give Left 9 and Width 102,
					// before pixel conversion.
					rectTag.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel((box.Location.X - borderWidth / 2)));
					rectTag.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel((box.Location.Y - borderWidth / 2)));
					rectTag.SetAttribute("Width", XamlBuilder.ConvertInternalUnitToPixel((box.Size.Width + borderWidth)));
					rectTag.SetAttribute("Height", XamlBuilder.ConvertInternalUnitToPixel((box.Size.Height + borderWidth)));

					XamlBuilder.WriteLineStyle(rectTag, box.Border.BottomLine);
				}
				else
				{
					// When line styles differ, the rectangle itself gets no stroke; each visible
					// side becomes its own Line element on the page.
					DrawBordersWithLines(box, parentTag);
				}
			}
		}

		/// <summary>
		/// Draws each side as a four-point polygon whose ends are slanted by half the neighbouring
		/// sides' widths, so the corners meet mitered. Example: at (0,0) with left width 2 and top
		/// width 4, the top polygon starts at (-1,-2) and its inner edge at (1,2).
		/// </summary>
		private static void DrawBordersWithPolygons(Box box, XmlElement pageTag)
		{
			double topLineWidth = Unit.Convert(box.Border.TopLine.Width, Unit.Pixel, Unit.InternalUnit);
			double bottomLineWidth = Unit.Convert(box.Border.BottomLine.Width, Unit.Pixel, Unit.InternalUnit);
			double leftLineWidth = Unit.Convert(box.Border.LeftLine.Width, Unit.Pixel, Unit.InternalUnit);
			double rightLineWidth = Unit.Convert(box.Border.RightLine.Width, Unit.Pixel, Unit.InternalUnit);

			// top line
			XamlBuilder.WritePolygon(pageTag, box.Border.TopLine.Color,
				new double[]{
					box.Location.X - leftLineWidth / 2,  box.Location.Y - topLineWidth / 2,
					box.Location.X + box.Size.Width + rightLineWidth / 2,  box.Location.Y - topLineWidth / 2,
					box.Location.X + box.Size.Width - rightLineWidth / 2,  box.Location.Y + topLineWidth / 2,
					box.Location.X + leftLineWidth / 2,  box.Location.Y + topLineWidth / 2
				});

			// bottom line
			XamlBuilder.WritePolygon(pageTag, box.Border.BottomLine.Color, 
				new double[]{
					box.Location.X + leftLineWidth / 2,  box.Location.Y + box.Size.Height - bottomLineWidth / 2,
					box.Location.X + box.Size.Width - rightLineWidth / 2,  box.Location.Y + box.Size.Height - bottomLineWidth / 2,
					box.Location.X + box.Size.Width + rightLineWidth / 2,  box.Location.Y + box.Size.Height + bottomLineWidth / 2,
					box.Location.X - leftLineWidth / 2,  box.Location.Y + box.Size.Height + bottomLineWidth / 2
				});

			// left line
			XamlBuilder.WritePolygon(pageTag, box.Border.LeftLine.Color, 
				new double[]{
					box.Location.X - leftLineWidth / 2, box.Location.Y - topLineWidth / 2,
					box.Location.X + leftLineWidth / 2, box.Location.Y + topLineWidth / 2,
					box.Location.X + leftLineWidth / 2, box.Location.Y + box.Size.Height - bottomLineWidth / 2,
					box.Location.X - leftLineWidth / 2, box.Location.Y + box.Size.Height + bottomLineWidth / 2
				});

			// right line
			XamlBuilder.WritePolygon(pageTag, box.Border.RightLine.Color, 
				new double[]{
					box.Location.X + box.Size.Width - rightLineWidth / 2, box.Location.Y + topLineWidth / 2,
					box.Location.X + box.Size.Width + rightLineWidth / 2, box.Location.Y - topLineWidth / 2,
					box.Location.X + box.Size.Width + rightLineWidth / 2, box.Location.Y + box.Size.Height + bottomLineWidth / 2,
					box.Location.X + box.Size.Width - rightLineWidth / 2, box.Location.Y + box.Size.Height - bottomLineWidth / 2
				});
		}

		/// <summary>
		/// Each side runs exactly along the box edge in internal units, with no adjustment for line
		/// width. Sides whose style is None are skipped, and adjacent sides share their corner
		/// points.
		/// </summary>
		private static void DrawBordersWithLines(Box box, XmlElement pageTag)
		{
			double x1, y1, x2, y2;

			if (box.Border.TopLine.Style != LineStyle.None)
			{
				x1 = box.Location.X;
				x2 = box.Location.X + box.Size.Width;
				y1 = box.Location.Y;
				y2 = box.Location.Y;
				XamlBuilder.WriteLine(pageTag, x1, y1, x2, y2, box.Border.TopLine);
			}

			if (box.Border.BottomLine.Style != LineStyle.None)
			{
				x1 = box.Location.X;
				x2 = box.Location.X + box.Size.Width;
				y1 = box.Location.Y + box.Size.Height;
				y2 = box.Location.Y + box.Size.Height;
				XamlBuilder.WriteLine(pageTag, x1, y1, x2, y2, box.Border.BottomLine);
			}
			if (box.Border.LeftLine.Style != LineStyle.None)
			{
				x1 = box.Location.X;
				y1 = box.Location.Y;
				x2 = box.Location.X;
				y2 = box.Location.Y + box.Size.Height;
				XamlBuilder.WriteLine(pageTag, x1, y1, x2, y2, box.Border.LeftLine);
			}
			if (box.Border.RightLine.Style != LineStyle.None)
			{
				x1 = box.Location.X + box.Size.Width;
				x2 = box.Location.X + box.Size.Width;
				y1 = box.Location.Y;
				y2 = box.Location.Y + box.Size.Height;
				XamlBuilder.WriteLine(pageTag, x1, y1, x2, y2, box.Border.RightLine);
			}
		}

		/// <summary>
		/// The pivot defaults to the centre of the control in pixels. For 90 degrees it uses half
		/// the width on both axes, for 270 half the height. Example: 100 by 40 pixels gives (50,50)
		/// at 90, (20,20) at 270 and (50,20) at any other angle.
		/// </summary>
		protected virtual void Rotate(XmlElement element, TextControl box)
		{
			int angle = box.Angle;

			double witdh = Unit.Convert(box.Size.Width, Unit.InternalUnit, Unit.Pixel);
			double height = Unit.Convert(box.Size.Height, Unit.InternalUnit, Unit.Pixel);

			double left = witdh / 2;
			double top = height / 2;

			switch (angle)
			{
				case 90:
					left = witdh / 2;
					top = witdh / 2;
					break;
				case 270:
					left = height / 2;
					top = height / 2;
					break;
			}

			XamlBuilder.Rotate(element, angle, left, top);
		}
	}
}
