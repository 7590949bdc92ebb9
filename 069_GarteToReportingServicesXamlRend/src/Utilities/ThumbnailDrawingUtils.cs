using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;
using Image = System.Drawing.Image;
using TextRun = GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text.TextRun;

namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
	/// <summary>
	/// Draws page models as PNG thumbnails.
	/// </summary>
	public static class ThumbnailDrawingUtils
	{
		/// <summary>
		/// The page drawn into the size, its images taken from the resources.
		/// </summary>
		public static byte[] DrawPage(PageModel page, Size size, SerializeableDictionary<string, ResourceEx> resources)
		{
			using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.White);
					// Scaled alike in both directions and centred: the model's page spans the width inside
					// the margins and the whole height, so at the page's size the left margin stays free.
					float scale = (float)Math.Min(size.Width / page.Width, size.Height / page.Height);
					// Example: a 200×100 thumbnail of a 400×100 page gives scale 0.5, no
					// horizontal offset and a vertical offset of (100 − 50) / 2 = 25.
					graphics.TranslateTransform((float)(size.Width - page.Width * scale) / 2, (float)(size.Height - page.Height * scale) / 2);
					graphics.ScaleTransform(scale, scale);
					Color background = ColorTranslator.FromHtml(page.BackgroundColor);
					// A background with zero alpha is not filled, leaving the cleared white.
					if (background.A > 0)
					{
						using (SolidBrush brush = new SolidBrush(background))
						{
							graphics.FillRectangle(brush, 0, 0, (float)page.Width, (float)page.Height);
						}
					}
					graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					Painter painter = new Painter(graphics, resources);
					foreach (ReportPageItem item in page.Items)
					{
						item.Paint(painter);
					}
				}
				// The bitmap is saved only after the Graphics is disposed, so all drawing is
				// finished.
				MemoryStream result = new MemoryStream();
				bitmap.Save(result, ImageFormat.Png);
				return result.ToArray();
			}
		}

		private class Painter : IPainter
		{
			private readonly Graphics _graphics;
			private readonly SerializeableDictionary<string, ResourceEx> _resources;

			public Painter(Graphics graphics, SerializeableDictionary<string, ResourceEx> resources)
			{
				_graphics = graphics;
				_resources = resources;
			}

			public void DrawImage(double x, double y, double width, double height, string resourceId, BackgroundRepeatTypes repeatType)
			{
				// A missing resource or one with no data is skipped without drawing anything.
				if (!_resources.ContainsKey(resourceId) || _resources[resourceId].ResourceData == null)
				{
					return;
				}
				RectangleF bounds = new RectangleF((float)x, (float)y, (float)width, (float)height);
				using (Image image = Image.FromStream(new MemoryStream(_resources[resourceId].ResourceData)))
				{
					if (repeatType == BackgroundRepeatTypes.Fit)
					{
						_graphics.DrawImage(image, bounds);
						return;
					}
					// Clipped or tiled at the image's own size.
					float tileWidth = image.Width * 96f / image.HorizontalResolution;
					float tileHeight = image.Height * 96f / image.VerticalResolution;
					// Saved so the clip below is undone afterwards and does not cut off later
					// items.
					GraphicsState state = _graphics.Save();
					_graphics.IntersectClip(bounds);
					// On an axis that does not repeat, the limit is start + 1, so that loop runs
					// once; RepeatX draws a single row.
					float right = repeatType == BackgroundRepeatTypes.Repeat || repeatType == BackgroundRepeatTypes.RepeatX ? bounds.Right : bounds.Left + 1;
					float bottom = repeatType == BackgroundRepeatTypes.Repeat || repeatType == BackgroundRepeatTypes.RepeatY ? bounds.Bottom : bounds.Top + 1;
					for (float top = bounds.Top; top < bottom; top += tileHeight)
					{
						for (float left = bounds.Left; left < right; left += tileWidth)
						{
							_graphics.DrawImage(image, left, top, tileWidth, tileHeight);
						}
					}
					_graphics.Restore(state);
				}
			}

			public void DrawText(double x, double y, TextRun textRun)
			{
				using (Font font = new Font(textRun.FontFamily, textRun.FontSize, textRun.FontStyle, GraphicsUnit.Point))
				{
					// GenericTypographic leaves out GDI+ padding so the text starts at x, y; text
					// is always drawn black.
					_graphics.DrawString(textRun.Text, font, Brushes.Black, (float)x, (float)y, StringFormat.GenericTypographic);
				}
			}
		}
	}
}
