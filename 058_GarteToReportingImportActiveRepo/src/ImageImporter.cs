/*
 * Imports a picture element. Attribute handlers bind the image to a data field, set the size mode,
 * and record border color, style and width in fields, which Process combines into a Border after
 * base.Process. The text child holds the image as hex text. ValueHandler strips an 8-character
 * header, decodes the rest with PrepareStream, and uses the header's second character to choose
 * how to load it: directly through Image.FromStream, or through ReadImage's typed, length-prefixed
 * record.
 */
using System;
using System.IO;
using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class ImageImporter : VisualControlImporter
	{
		private Picture picture;
		private LineStyle borderLineStyle;
		private double borderLineWidth;
		private System.Drawing.Color borderLineColor = System.Drawing.Color.Transparent;
		/// <summary>
		/// Maps a character code to its hex digit value, with 0xFF for every other code;
		/// PrepareStream refills it on every call.
		/// </summary>
		private int[] adc = new int[256];

		public ImageImporter(ContainerControl container, Importer importer) : base (container, importer) {}

		public override void Prepare()
		{
			picture = new Picture();
			picture.SizeMode = PictureSizeMode.Normal; 

			base.Prepare ();

			attributeHandlers.Add ("DataField", new AttributeHandler (DataFieldHandler));
			attributeHandlers.Add ("LineColor", new AttributeHandler (LineColorHandler));
			attributeHandlers.Add ("LineStyle", new AttributeHandler (LineStyleHandler));
			attributeHandlers.Add ("SizeMode", new AttributeHandler(SizeModeHandler));
			attributeHandlers.Add ("LineWeight", new AttributeHandler(LineWeightHandler));
			childHandlers.Add ("#text", new ChildHandler(ValueHandler));
		}

		public override ReportComponent GetControl()
		{
			return picture;
		}

		public override void Process(XmlElement element)
		{
			base.Process (element);
			// The border parts gathered by the handlers are combined only here, after
			// base.Process; absent attributes leave a Transparent color and a zero width.
			picture.Border = new Border (new BorderLine(borderLineStyle, borderLineColor, borderLineWidth));
		}

		private void DataFieldHandler(string name, string value, ReportComponent component)
		{
			picture.DataBindings.Add (CreateDataBinding ("Image", value));
		}

		private void LineColorHandler(string name, string value, ReportComponent component)
		{
			try 
			{
				// The decimal integer is read as 0xAARRGGBB, so "255" gives alpha 0 and blue 255.
				// On a parse failure the error is logged and the previous color stays.
				borderLineColor = System.Drawing.Color.FromArgb (int.Parse (value));
			} 
			catch (Exception e) 
			{
				Importer.WriteLog ("11---catch---");
				Importer.WriteLog ("could not parse line color");
				Importer.WriteLog ("imageimporter.linecolorhandler");
				Importer.WriteLog ("name : " + name);
				Importer.WriteLog ("value : " + value);
				Importer.WriteLog ("importer type : " + GetType().Name);
				Importer.WriteLog ("component type : " + component.GetType().Name);
				Importer.WriteLog ("exception type : " + e.GetType().Name);
				Importer.WriteLog ("exception message : " + e.Message);
				Importer.WriteLog ("exception source : " + e.Source);
				Importer.WriteLog ("exception stack trace : " + e.StackTrace);
			}
		}

		private void LineStyleHandler(string name, string value, ReportComponent component)
		{
			// Unknown codes are logged and keep the current style.
			switch (value) 
			{
				case "1": 
					borderLineStyle = LineStyle.Solid;
					break;
				case "2": 
					borderLineStyle = LineStyle.Dot;
					break;
				case "3": 
					borderLineStyle = LineStyle.Dash;
					break;
				case "4": 
					borderLineStyle = LineStyle.DashDot;
					break;
				case "5": 
					borderLineStyle = LineStyle.DashDotDot;
					break;
				case "0": 
					borderLineStyle = LineStyle.None;
					break;
				default: 
					Importer.WriteLog ("6---default---");
					Importer.WriteLog ("unknown line style");
					Importer.WriteLog ("imageimporter.linestylehandler");
					Importer.WriteLog ("name : " + name);
					Importer.WriteLog ("value : " + value);
					Importer.WriteLog ("component type : " + component.GetType().Name);
					Importer.WriteLog ("importer type : " + GetType().Name);
					break;
			}
		}

		private void SizeModeHandler(string name, string value, ReportComponent component)
		{
			switch (value) 
			{
				// Codes "1" and "2" both map to Stretch. Unknown codes are logged and keep the current
				// mode.
				case "0": 
					picture.SizeMode = PictureSizeMode.Normal;
					break;
				case "1":
				case "2": 
					picture.SizeMode = PictureSizeMode.Stretch;
					break;
				default: 
					Importer.WriteLog ("7---default---");
					Importer.WriteLog ("unknown size mode");
					Importer.WriteLog ("imageimporter.sizemodehandler");
					Importer.WriteLog ("name : " + name);
					Importer.WriteLog ("value : " + value);
					Importer.WriteLog ("component type : " + component.GetType().Name);
					Importer.WriteLog ("importer type : " + GetType().Name);
					break;
			}
		}

		private void LineWeightHandler(string name, string value, ReportComponent component)
		{
			try 
			{
				// double.Parse uses the current culture; on failure the width keeps its previous
				// value.
				borderLineWidth = double.Parse (value);
			} 
			catch (Exception e) 
			{
				Importer.WriteLog ("12---catch---");
				Importer.WriteLog ("could not parse line weight");
				Importer.WriteLog ("imageimporter.lineweighthandler");
				Importer.WriteLog ("name : " + name);
				Importer.WriteLog ("value : " + value);
				Importer.WriteLog ("importer type : " + GetType().Name);
				Importer.WriteLog ("component type : " + component.GetType().Name);
				Importer.WriteLog ("exception type : " + e.GetType().Name);
				Importer.WriteLog ("exception message : " + e.Message);
				Importer.WriteLog ("exception source : " + e.Source);
				Importer.WriteLog ("exception stack trace : " + e.StackTrace);
			}
		}

		/// <summary>
		/// Handles the element's text child: the first 8 characters are a header whose second
		/// character selects the decoding, and the rest is hex-decoded into a stream.
		/// </summary>
		private void ValueHandler(string name, ReportComponent component, XmlNode element)
		{
			string imageData = element.Value;
			// Text shorter than the header leaves the picture without an image.
			if (imageData == null || imageData.Length < 8)
			{
				return;
			}
			// A null stream means a pair had a non-hex second digit; an empty stream means nothing
			// was decoded.
			MemoryStream stream = PrepareStream (imageData.Substring (8));
			if (stream == null)
			{
				return;
			}
			BinaryReader reader = new BinaryReader (stream);
			if (stream.Length == 0)
			{
				return;
			}
			switch (imageData [1]) 
			{
				case '1': 
				{
					// picture stored as metafile
					byte[] data = reader.ReadBytes ((int)(stream.Length - stream.Position));
					// Nothing has been read yet, so all decoded bytes go to a fresh stream for
					// Image.FromStream.
					MemoryStream mem = new MemoryStream (data);
					picture.Image = System.Drawing.Image.FromStream (mem);
					break;
				} 
				case '2': 
				{
					// Type '2' is only logged; the picture gets no image from it.
					Importer.WriteLog ("13---catch---");
					Importer.WriteLog ("strange image type : 0x2");
					break;
				} 
				case '3': 
				{
					// picture stored as image
					try 
					{
						// Decoding failures are logged and leave the picture unchanged.
						picture.Image = System.Drawing.Image.FromStream (stream);
					} 
					catch (Exception e)
					{
						Importer.WriteLog ("14---catch---");
						Importer.WriteLog ("strange image type 0x3");
						Importer.WriteLog ("exception type : " + e.GetType().Name);
						Importer.WriteLog ("exception message : " + e.Message);
						Importer.WriteLog ("exception source : " + e.Source);
						Importer.WriteLog ("exception stack trace : " + e.StackTrace);
					}
					break;
				}
				// The prefix checked below has 'D' as its second character, so such text always
				// lands here; other unmatched headers are ignored.
				default: 
				{
					// should be probably an image
					if (imageData.StartsWith ("0D0D0004")) 
					{
						try 
						{
							// The reader is still at the first decoded byte, just past the
							// 8-character header.
							picture.Image = ReadImage (reader);
						} 
						catch (Exception e) 
						{
							Importer.WriteLog ("15---catch---");
							Importer.WriteLog ("could not load image");
							Importer.WriteLog ("imageimporter.valuehandler");
							Importer.WriteLog ("name : " + name);
							Importer.WriteLog ("value : " + imageData);
							Importer.WriteLog ("importer type : " + GetType().Name);
							Importer.WriteLog ("component type : " + component.GetType().Name);
							Importer.WriteLog ("exception type : " + e.GetType().Name);
							Importer.WriteLog ("exception message : " + e.Message);
							Importer.WriteLog ("exception source : " + e.Source);
							Importer.WriteLog ("exception stack trace : " + e.StackTrace);
							// ignore exceptions during image loading
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Reads one record: a type byte, a 32-bit little-endian length, then that many bytes.
		/// Example: bytes 00 10 00 00 00 give type 0 and size 16. Types 0 and 2 load through
		/// Image.FromStream and type 1 as a Metafile; any other type returns null, which clears
		/// picture.Image.
		/// </summary>
		private System.Drawing.Image ReadImage(BinaryReader reader)
		{
			byte picType = reader.ReadByte ();
			int size = reader.ReadInt32 ();
			byte[] data;
			MemoryStream stream;
			switch (picType) 
			{
				case 0: // it's an image
				case 2:
					// ReadBytes returns fewer bytes than size if the stream ends early.
					data = reader.ReadBytes (size);
					stream = new MemoryStream (data);
					return System.Drawing.Image.FromStream (stream);
				case 1: // it's a metafile	
					data = reader.ReadBytes (size);
					stream = new MemoryStream (data);
					return new System.Drawing.Imaging.Metafile (stream);
				default:
					return null;
			}
		}

		// converts ASCII-coded form of binary data to binary itself
		private MemoryStream PrepareStream(string text)
		{
			// The table is rebuilt on every call: every entry is set to 0xFF, then '0'-'9',
			// 'a'-'f' and 'A'-'F' are mapped to 0-15.
			int i = 0;
			while (i < 256)
			{
				adc [i++] = 0xFF;
			}
			i = '0';
			while (i <= '9') 
			{
				adc [i] = i - '0';
				i++;
			}
			i = 'a';
			while (i <= 'f') 
			{
				adc [i] = i - 'a' + 10;
				i++;
			}
			i = 'A';
			while (i <= 'F') 
			{
				adc [i] = i - 'A' + 10;
				i++;
			}
			MemoryStream result = new MemoryStream ();
			int index = 0;

			int len = text.Length;
			// Text is read in pairs, high digit first. Example: "4A 0f" gives 0x4A then 0x0F, with
			// the space skipped.
			while (index < len) 
			{
				byte b = (byte)text [index];
				byte b2 = (byte)adc [b];
				if (b2 == 0xFF) 
				{
					// Whitespace is skipped only before the first digit of a pair; any other
					// non-hex character there ends decoding and keeps the bytes decoded so far.
					if ((b == '\r') || (b == '\t') || (b == '\n') || (b == ' ')) 
					{
						index++;
						continue;
					}
					break;
				}
				b2 = (byte)(b2 << 4);
				// A lone trailing digit is dropped.
				if (index + 1 >= len)
				{
					break;
				}
				b = (byte)text [++index];
				int adci = adc [b];
				// A non-hex second digit rejects the whole text with null.
				if (adci == 0xFF) 
				{
					return null;
				}
				b2 += (byte)adci;
				result.WriteByte (b2);
				index++;
			}
			// Rewound so callers read from the first decoded byte.
			result.Seek (0, SeekOrigin.Begin);
			return result;
		}
 
	}
}
