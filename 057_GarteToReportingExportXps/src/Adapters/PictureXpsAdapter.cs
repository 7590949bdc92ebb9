/*
 * Draws a report picture onto a WPF canvas as an Image element. The source image is resized to the
 * picture's image size in pixels and may be resampled to the document resolution. It then travels
 * as BMP through a memory stream into a BitmapImage. In Normal size mode the element gets an
 * explicit size, a centre rotation and a position taken from the image position plus the control
 * location. In every other mode it fills the control's area inside its margins, the bitmap pixels
 * themselves are rotated, and Stretch mode may also shift the element vertically.
 */
using System.Drawing;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Export.Xps;
using GarteTo.Reporting.DOM;
using System.Windows.Controls;
using System.IO;
using System;
using System.Drawing.Imaging;
using DIPoint = System.Drawing.Point;
using DISize = System.Drawing.SizeF;
using DIRectangle = System.Drawing.RectangleF;
using DIImage = System.Drawing.Image;
using DIBitmap = System.Drawing.Bitmap;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Rectangle = System.Windows.Shapes.Rectangle;
using Image = System.Windows.Controls.Image;
using Canvas = System.Windows.Controls.Canvas;
using Win = System.Windows;

namespace GarteTo.Reporting.Export.Xps.Adapters
{
	/// <summary>
	/// ќтрисовывает картинку
	/// </summary>
	internal class PictureXpsAdapter : BoxXpsAdapter
	{
		public PictureXpsAdapter(Options documentOptions) : base (documentOptions)
		{
		}

		/// <summary>
		/// Converts the image size from internal units to pixels, truncates to int and resamples
		/// the source into a bitmap one pixel larger each way. For example, a width of 99.6 px
		/// becomes 99 and then 100.
		/// </summary>
		private static Bitmap GetImage(ReportControl control)
		{
			var picture = control as Picture;
			var imagePosition = picture.GetImagePosition();
			var imageSize = picture.GetImageSize();

			var width = (int) Unit.Convert(imageSize.Width, Unit.InternalUnit, Unit.Pixel);
			var height = (int) Unit.Convert(imageSize.Height, Unit.InternalUnit, Unit.Pixel);

			var bitmapIm = new Bitmap(picture.Image, width + 1, height + 1);

			return bitmapIm;
		}

		public override void RenderContent(Canvas canvas, ReportControl control, MediaFill fills)
		{
			var picture = control as Picture;

			// A picture without an image adds nothing to the canvas.
			if (picture.Image != null)
			{
				var image = GetImage(control);
				if (!DocumentOptions.KeepOriginalImageResolution)
				{
					image = DrawingFunctions.SetNewResolution(image, DocumentOptions.ImageResolution);
				}

				// GDI+ and WPF images are separate types, so the bitmap crosses over as a BMP
				// written to memory and read back by a BitmapImage.
				var ms = new MemoryStream();
				image.Save(ms, ImageFormat.Bmp);

				var bi = new System.Windows.Media.Imaging.BitmapImage();
				bi.BeginInit();
				bi.StreamSource = ms;
				bi.EndInit();

				var imageControl = new Image { Source = bi, Stretch = Stretch.Fill };

				double imageShiftY = 0;

				// Uniform keeps the aspect ratio, and the smaller of the two control-to-native
				// scales is the one that fits. The shift is the native height times that scale,
				// minus the image size height. For example, a native height of 100 px with scales
				// 2 and 1.5 fits to 150 px, and an image size height of 150 px gives a shift of 0.
				if (picture.SizeMode == PictureSizeMode.Stretch)
				{
					imageControl.Stretch = Stretch.Uniform;

					double xScale = control.Size.Width / Unit.Convert(picture.Image.Width, Unit.Pixel, Unit.InternalUnit);
					double yScale = control.Size.Height / Unit.Convert(picture.Image.Height, Unit.Pixel, Unit.InternalUnit);

					var imageInternalSizeHeight = Unit.Convert(picture.GetImageSize().Height, Unit.InternalUnit,
					                                           Unit.Pixel);
					imageShiftY = -(imageInternalSizeHeight - picture.Image.Height*Math.Min(xScale, yScale));
				}

				// Top comes from the image position's Y and left from its X, each added to the
				// control location and converted to pixels.
				if (picture.SizeMode == PictureSizeMode.Normal)
				{
					double imageInternalSizeX = Unit.Convert(picture.GetImagePosition().Y,
					                                          Unit.InternalUnit, Unit.Pixel);
					double imageInternalSizeY = Unit.Convert(picture.GetImagePosition().X,
					                                          Unit.InternalUnit, Unit.Pixel);
					var transform = new System.Windows.Media.RotateTransform(picture.Angle);

					imageControl.Width = Unit.Convert(picture.GetImageSize().Width, Unit.InternalUnit, Unit.Pixel);
					imageControl.Height = Unit.Convert(picture.GetImageSize().Height, Unit.InternalUnit, Unit.Pixel);
					// Centring the rotation keeps the image turning in place rather than about its
					// top-left corner.
					transform.CenterX = imageControl.Width / 2;
					transform.CenterY = imageControl.Height / 2;

					imageControl.RenderTransform = transform;
					
					Canvas.SetTop(imageControl, imageInternalSizeX +
										  Unit.Convert(picture.Location.Y, Unit.InternalUnit, Unit.Pixel));
					Canvas.SetLeft(imageControl, imageInternalSizeY +
										   Unit.Convert(picture.Location.X, Unit.InternalUnit, Unit.Pixel));


				}
				else
				{
					// All modes other than Normal, Stretch included, are placed inside the
					// margins.
					SetStretchImageLocation(picture, imageControl, imageShiftY);
				}

				canvas.Children.Add(imageControl);
			}
		}

		/// <summary>
		/// Sizes the element to the control size minus left and right (or top and bottom) margins.
		/// It is placed at the control location plus the top and left margins, and shiftY is added
		/// to the top.
		/// </summary>
		private static void SetStretchImageLocation(Picture control, Image image, double shiftY)
		{
			var controlWidth = Unit.Convert(control.Size.Width, Unit.InternalUnit, Unit.Pixel);
			var controlHeight = Unit.Convert(control.Size.Height, Unit.InternalUnit, Unit.Pixel);
			var marginLeft = Unit.Convert(control.Margins.Left, Unit.InternalUnit, Unit.Pixel);
			var marginRight = Unit.Convert(control.Margins.Right, Unit.InternalUnit, Unit.Pixel);
			var marginTop = Unit.Convert(control.Margins.Top, Unit.InternalUnit, Unit.Pixel);
			var marginBottom = Unit.Convert(control.Margins.Bottom, Unit.InternalUnit, Unit.Pixel);

			image.Width = (controlWidth - marginLeft - marginRight);
			image.Height = (controlHeight - marginTop - marginBottom);

			RotateStretchImage(image, control.Angle);

			var controlLoc = control.Location;
			var controlTop = Unit.Convert(controlLoc.Y, Unit.InternalUnit, Unit.Pixel) + shiftY;
			var controlLeft = Unit.Convert(controlLoc.X, Unit.InternalUnit, Unit.Pixel);

			Canvas.SetTop(image, controlTop + marginTop);
			Canvas.SetLeft(image, controlLeft + marginLeft);
		}

		/// <summary>
		/// Rotates the pixels themselves rather than the element, so the stretch then lays out the
		/// already-turned bitmap. The cast relies on Source being a BitmapSource, which
		/// RenderContent ensures by setting a BitmapImage.
		/// </summary>
		private static void RotateStretchImage(Image image, int angle)
		{
			var rotatedBitmap = new TransformedBitmap();
			rotatedBitmap.BeginInit();
			rotatedBitmap.Source = (BitmapSource)image.Source;
			rotatedBitmap.Transform = new System.Windows.Media.RotateTransform(angle);
			rotatedBitmap.EndInit();

			image.Source = rotatedBitmap;
		}
	}
}
