using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GarteTo.Framework.Serialization
{
	/// <summary>
	/// Writes images to attributes in base64, in their own format, or in PNG when the image
	/// has no file format (a bitmap made in memory).
	/// </summary>
	[ExcludeDocumentation]
	public class ImageSerializer : XSerializer
	{
		public override string SerializeToAttribute(object target, TypeConverter converter)
		{
			Image image = (Image)target;
			ImageFormat format = image.RawFormat;
			if (format.Guid == ImageFormat.MemoryBmp.Guid || ImageCodecs.Find(format) == false)
				format = ImageFormat.Png;
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, format);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public override object DeserializeFromAttribute(string value, TypeConverter converter)
		{
			// The stream stays open because GDI+ reads from it for as long as the image lives.
			MemoryStream stream = new MemoryStream(Convert.FromBase64String(value));
			return Image.FromStream(stream);
		}

		public override XSerializeMode GetSerializeMode()
		{
			return XSerializeMode.Attribute;
		}

		/// <summary>
		/// Tells whether GDI+ has an encoder for the format.
		/// </summary>
		private static class ImageCodecs
		{
			public static bool Find(ImageFormat format)
			{
				foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
					if (codec.FormatID == format.Guid)
						return true;
				return false;
			}
		}
	}
}
