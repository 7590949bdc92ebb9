/*
 * Writes a report background image into XAML as a local:TileCanvas element and registers the image
 * bytes as a resource of the writer's document. Both WriteBackgroundImage overloads open the
 * element and write the repeat type. They then resolve the image through GetResourceUri, which
 * builds a ResourceEx with GetResourceObject, adds it to the document and returns its image
 * source. Finally they tag the element with the execution ID and the resource ID before closing
 * it. Only the overload that takes coordinates also records the image in the ModelWriter.
 * GetResourceObject re-encodes most images through ExtendImage, which adds a strip of copied
 * pixels on the right and bottom edges.
 */
namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
    using System;

    using System.IO;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;

    using Microsoft.ReportingServices.OnDemandReportRendering;

    using GarteTo.ReportingServices.Viewer.ExtensionLink;
    using GarteTo.ReportingServices.XamlRendering.ModelWriting;

    using Image = System.Drawing.Image;

    /// <summary>
    /// Stateless helpers: every method works only on its arguments and the objects reachable from
    /// them.
    /// </summary>
    public static class XamlHelper
    {
        /// <summary>
        /// Besides writing the canvas, passes the given position and size together with the
        /// resource ID to the ModelWriter, so the page model knows where the background sits.
        /// </summary>
        public static void WriteBackgroundImage(XamlWriter xamlWriter, ModelWriter modelWriter, BackgroundImageInstance image, double x,
                                                double y, double width, double height)
        {
            xamlWriter.WriteStartElement("local:TileCanvas");
            // In the Xaml and default cases a new GUID is appended to the Source value as
            // "&guid=<guid>", so every written element gets a different Source string even when
            // two elements use the same image.
            string guid = Guid.NewGuid().ToString();
            xamlWriter.WriteAttributeString("RepeatType", image.BackgroundRepeat.ToString());
            string res;
            switch (xamlWriter.DeviceInfo.XamlExportType)
            {
                case XamlExportType.Xaml:
                    xamlWriter.WriteAttributeString("Source",
                                                    GetResourceUri(xamlWriter, out res, image) + "&" + "guid" + "=" +
                                                    guid);
                    break;
                // For Resources and Html exports the resource is still registered and res is still
                // set, but no Source attribute is written; the element then points to its image
                // only through ReportImageInfo.ResourceID.
                case XamlExportType.Resources:
                    GetResourceUri(xamlWriter, out res, image);
                    break;
                case XamlExportType.Html:
                    GetResourceUri(xamlWriter, out res, image);
                    break;
                default:
                    xamlWriter.WriteAttributeString("Source",
                                                    GetResourceUri(xamlWriter, out res, image) + "&" + "guid" + "=" +
                                                    guid);
                    break;
            }

            // Every switch branch calls GetResourceUri, so res is always assigned by this point.
            modelWriter.AddBackgroundImage(x, y, width, height, res, image.BackgroundRepeat);
            xamlWriter.WriteAttributeString("local:ReportImageInfo.DocumentID", xamlWriter.DeviceInfo.ExecutionID);
            xamlWriter.WriteAttributeString("local:ReportImageInfo.ResourceID", res);
            xamlWriter.WriteEndElement();
        }

        /// <summary>
        /// Produces the same element as the positioned overload but records nothing in the
        /// ModelWriter.
        /// </summary>
        public static void WriteBackgroundImage(XamlWriter xamlWriter, ModelWriter modelWriter, BackgroundImageInstance image)
        {
            xamlWriter.WriteStartElement("local:TileCanvas");
            string guid = Guid.NewGuid().ToString();
            xamlWriter.WriteAttributeString("RepeatType", image.BackgroundRepeat.ToString());
            string res;
            switch (xamlWriter.DeviceInfo.XamlExportType)
            {
                case XamlExportType.Xaml:
                    xamlWriter.WriteAttributeString("Source",
                                                    GetResourceUri(xamlWriter, out res, image) + "&" + "guid" + "=" +
                                                    guid);
                    break;
                case XamlExportType.Resources:
                    GetResourceUri(xamlWriter, out res, image);
                    break;
                case XamlExportType.Html:
                    GetResourceUri(xamlWriter, out res, image);
                    break;
                default:
                    xamlWriter.WriteAttributeString("Source",
                                                    GetResourceUri(xamlWriter, out res, image) + "&" + "guid" + "=" +
                                                    guid);
                    break;
            }

            xamlWriter.WriteAttributeString("local:ReportImageInfo.DocumentID", xamlWriter.DeviceInfo.ExecutionID);
            xamlWriter.WriteAttributeString("local:ReportImageInfo.ResourceID", res);
            xamlWriter.WriteEndElement();
        }

        /// <summary>
        /// For RepeatX and Fit, data already declared as JPEG or PNG is passed through unchanged
        /// and anything else is decoded and re-encoded. For every other repeat type the image is
        /// always decoded, widened and saved as PNG. Missing image data yields a placeholder named
        /// "__null__.jpg" with type image/jpeg and null bytes.
        /// </summary>
        private static ResourceEx GetResourceObject(BackgroundImageInstance imageInstance)
        {
            if (imageInstance.BackgroundRepeat == BackgroundRepeatTypes.RepeatX ||
                imageInstance.BackgroundRepeat == BackgroundRepeatTypes.Fit)
            {
                byte[] bytes = imageInstance.ImageData;
                if (bytes == null)
                {
                    return new ResourceEx("__null__.jpg", "image/jpeg", null);
                }
                string mimeType = imageInstance.MIMEType;
                // The comparison ignores case, so "IMAGE/PNG" is passed through unchanged, while
                // "image/gif" or an empty or null MIME type takes the decode path.
                if (string.IsNullOrEmpty(mimeType) || mimeType.ToLower() != "image/jpeg" && mimeType.ToLower() != "image/png")
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    using (Image origImage = Image.FromStream(stream))
                    {
                        using (MemoryStream stream2 = new MemoryStream())
                        {
                            ImageFormat format;
                            // Bitmap, TIFF, in-memory bitmap, JPEG and EXIF sources are saved as
                            // JPEG; any other decoded format, GIF for example, is saved as PNG,
                            // and mimeType is changed to match.
                            if (origImage.RawFormat.Equals(ImageFormat.Bmp) ||
                                origImage.RawFormat.Equals(ImageFormat.Tiff) ||
                                origImage.RawFormat.Equals(ImageFormat.MemoryBmp) ||
                                origImage.RawFormat.Equals(ImageFormat.Jpeg) ||
                                origImage.RawFormat.Equals(ImageFormat.Tiff) ||
                                origImage.RawFormat.Equals(ImageFormat.Exif))
                            {
                                format = ImageFormat.Jpeg;
                                mimeType = "image/jpeg";
                            }
                            else
                            {
                                format = ImageFormat.Png;
                                mimeType = "image/png";
                            }

                            // The stored bytes are those of the widened copy, so with 5 extra
                            // pixels a 100x50 source is saved as 105x55.
                            using (Image wideImage = ExtendImage(origImage, 5))
                            {
                                wideImage.Save(stream2, format);
                                bytes = stream2.ToArray();
                            }
                        }
                    }
                }
                {
                    string streamName = null;
                    {
                        streamName = imageInstance.StreamName;
                    }
                    // The instance's stream name becomes the resource name; on the pass-through
                    // path both the bytes and the MIME type are the original ones.
                    return new ResourceEx(streamName, mimeType, bytes);
                }
            }
            else
            {
                if (imageInstance.ImageData == null)
                {
                    return new ResourceEx("__null__.jpg", "image/jpeg", null);
                }
                {
                    // Here the output is PNG whatever the source format, with the MIME type fixed
                    // to image/png.
                    using (Image origImage = Image.FromStream(new MemoryStream(imageInstance.ImageData)))
                    {
                        using (Image wideImage = ExtendImage(origImage, 5))
                        {
                            using (MemoryStream stream = new MemoryStream())
                            {
                                wideImage.Save(stream, ImageFormat.Png);
                                return new ResourceEx(imageInstance.StreamName, "image/png", stream.ToArray());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The resource ID is returned through id so callers can also write it as an attribute and
        /// pass it to the model writer, while the return value is the device-specific image source
        /// for that same ID.
        /// </summary>
        private static string GetResourceUri(XamlWriter writer, out string id,
                                             BackgroundImageInstance image)
        {
            ResourceEx t = GetResourceObject(image);
            id = t.ResourceID;
            writer.Document.AddResource(t);
            return writer.DeviceInfo.GetImageSource(t.ResourceID);
        }

        /// <summary>
        /// Returns a new bitmap numberPixels wider and taller than image. The original is drawn at
        /// the origin, and the whole image is also drawn squeezed into the right strip
        /// (numberPixels wide, full height) and into the bottom strip (full width, numberPixels
        /// tall). With 5 on a 100x50 image, the result is 105x55: the right strip covers x 100–104
        /// and the bottom strip covers y 50–54. The 5x5 bottom-right corner is not drawn. The
        /// caller owns and disposes the returned image.
        /// </summary>
        private static Image ExtendImage(Image image, int numberPixels)
        {
            Image rez = new Bitmap(image.Width + numberPixels, image.Height + numberPixels);
            Graphics g = Graphics.FromImage(rez);

            g.DrawImage(image, new RectangleF(new Point(0, 0),
                                              new SizeF(image.Width, image.Height)));
            g.DrawImage(image, new RectangleF(new Point(image.Width, 0),
                                              new SizeF(numberPixels, image.Height)));
            g.DrawImage(image, new RectangleF(new Point(0, image.Height),
                                              new SizeF(image.Width, numberPixels)));

            return rez;
        }
    }
}
