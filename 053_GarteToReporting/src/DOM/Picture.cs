using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A box that shows an image.
	/// </summary>
	[ToolboxImage(typeof(Picture))]
	[RibbonTreeImage("InsertPicture16")]
	public class Picture : Box
	{
		private Image image;
		private PictureSizeMode sizeMode = PictureSizeMode.Normal;
		private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;

		/// <summary>
		/// Gets or sets the image shown.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[ReportBindable]
		[Category("Appearance")]
		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		/// <summary>
		/// Gets or sets how the image is fitted into the box.
		/// </summary>
		[XSerializable]
		[DefaultValue(PictureSizeMode.Normal)]
		[Category("Appearance")]
		public PictureSizeMode SizeMode
		{
			get { return sizeMode; }
			set { sizeMode = value; }
		}

		/// <summary>
		/// Gets or sets the alignment of an image smaller than the box.
		/// </summary>
		[XSerializable]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		[Category("Appearance")]
		public ContentAlignment ImageAlign
		{
			get { return imageAlign; }
			set { imageAlign = value; }
		}

		/// <summary>
		/// Gets or sets the angle, in degrees, the image is turned by.
		/// </summary>
		[XSerializable]
		[DefaultValue(0)]
		[Category("Appearance")]
		public int Angle { get; set; }

		/// <summary>
		/// Gets the size of the image at its own resolution, in 1/300 inch.
		/// </summary>
		public Vector GetImageSize()
		{
			return image == null ? new Vector(0, 0) : new Vector(image.Width * 300.0 / image.HorizontalResolution, image.Height * 300.0 / image.VerticalResolution);
		}

		/// <summary>
		/// Gets where the image at its own size lies in the box, placed by ImageAlign inside the margins.
		/// </summary>
		public Vector GetImagePosition()
		{
			VectorRectangle content = ContentRectangle;
			Vector size = GetImageSize();
			int align = (int)imageAlign;
			double x = (align & 0x111) != 0 ? 0 : (align & 0x222) != 0 ? (content.Width - size.Width) / 2 : content.Width - size.Width;
			double y = align <= 0x4 ? 0 : align <= 0x40 ? (content.Height - size.Height) / 2 : content.Height - size.Height;
			return new Vector(content.X + x, content.Y + y);
		}

		/// <summary>
		/// Copies the image settings.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			Picture picture = (Picture)production;
			picture.image = image;
			picture.sizeMode = sizeMode;
			picture.imageAlign = imageAlign;
			picture.Angle = Angle;
		}

		/// <summary>
		/// Draws the image stretched to the box, or at its size for the other modes.
		/// </summary>
		protected override void PaintContent(PaintArguments args, RectangleF rect)
		{
			if (image == null)
				return;
			RectangleF content = GetContentRectangle(rect);
			if (sizeMode == PictureSizeMode.Normal)
			{
				float width = image.Width * 300f / image.HorizontalResolution;
				float height = image.Height * 300f / image.VerticalResolution;
				args.Graphics.DrawImage(image, new RectangleF(content.X, content.Y, width, height));
			}
			else
				args.Graphics.DrawImage(image, content);
		}
	}
}
