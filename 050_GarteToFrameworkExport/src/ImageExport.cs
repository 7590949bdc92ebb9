using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using GarteTo.Framework.Drawing;
using System.Windows.Forms;

namespace GarteTo.Framework.Export
{
	/// <summary>
	/// Specifies a class for exporting data in the raster format
	/// </summary>
	public abstract class ImageExport : Export
	{
		/// <summary>
		/// Determine the mode of the sizing 
		/// </summary>
		public enum SizeMode
		{
			/// <summary>
			/// The user specifies the width and height image
			/// </summary>
			Size,
			/// <summary>
			/// The user specifies image resolution
			/// </summary>
			Resolution
		};

		/// <summary>
		/// This size is used only in Size mode. The other defaults give Resolution mode at 96 dpi
		/// and scale 1.
		/// </summary>
		private Vector size = new Vector(100,100);
		private double scale = 1;
		private int resolution = 96;
		private SizeMode mode = SizeMode.Resolution;

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public ImageExport()
		{
		}

		/// <summary>
		/// Crock constructor
		/// </summary>
		/// <param name="size">Image size</param>
		public ImageExport(Vector size)
		{
			// Mode is set here and not inferred from the property setters, which only validate and
			// store their value.
			Mode = SizeMode.Size;
			Size = size;

		}

		/// <summary>
		/// Crock constructor for exporting images
		/// </summary>
		/// <param name="resolution">Image resolution</param>
		/// <param name="scale">Scale factor</param>
		public ImageExport(int resolution, double scale)
		{
			Mode = SizeMode.Resolution;
			Resolution = resolution;
			Scale = scale;
		}

		/// <summary>
		/// Crock constructor for exporting images
		/// </summary>
		/// <param name="resolution">Image resolution</param>
		public ImageExport(int resolution)
		{
			Mode = SizeMode.Resolution;
			Resolution = resolution;
		}

		/// <summary>
		/// Crock constructor for exporting images
		/// </summary>
		/// <param name="scale">Scale factor</param>
		public ImageExport(double scale)
		{
			Mode = SizeMode.Resolution;
			Scale = scale;
		}

		// returns the GDI+ image format
		protected abstract ImageFormat GetImageFormat();

		#endregion

		#region Properties

		/// <summary>
		/// Width and height of the image can be specified explicitly
		/// <seealso cref="GarteTo.Framework.Export.ImageExport.Mode"/>
		/// </summary>
		public Vector Size
		{
			get
			{
				return size;
			}
			set
			{
				// Both sides must be positive. On rejection the previous size is kept.
				if(value.Width <=0 || value.Height <=0)
					throw ExceptionBuilder.ArgumentVectorHasNegativeOrZeroCoordinate("value");
				size = value;
			}
		}

		
		/// <summary>
		/// Scale factor
		/// </summary>
		public double Scale
		{
			get
			{
				return scale;
			}
			set
			{
				// Zero or negative is rejected because the value multiplies every image dimension.
				if(value<=0)
					throw ExceptionBuilder.ArgumentNegativeOrZero("value");
				scale = value;
			}
		}

		/// <summary>
		/// Resolution image (in dots per inch)
		/// </summary>
		public int Resolution
		{
			get
			{
				return resolution;
			}
			set
			{
				if(value<=0)
					throw ExceptionBuilder.ArgumentNegativeOrZero("value");
				resolution= value;
			}
		}

		/// <summary>
		/// Mode size-setting image resolution or size
		/// </summary>
		public SizeMode Mode
		{
			get{return mode;}
			set{mode = value;}
		}
		#endregion
		
		/// <summary>
		/// In Resolution mode the view size is multiplied by Scale*Resolution/300, where 300 is the
		/// dpi given to the bitmap. Example: a 400x300 view at 96 dpi and scale 1 gives 400*0.32 x
		/// 300*0.32 = 128x96 pixels.
		/// </summary>
		private Vector GetImageSize(Vector viewSize)
		{
			
			switch (Mode)
			{
				case SizeMode.Size:
					return Size;
				case SizeMode.Resolution:	
				default:
					return viewSize * (Scale*Resolution/300);
			}
		}

		private Vector GetImageScale(Vector viewSize)
		{
			
			switch (Mode)
			{
				case SizeMode.Size:
					Vector sz=Size;
					// Each axis gets its own factor, so the drawing is stretched to the requested
					// size and its aspect ratio may change.
					return new Vector(sz.Width/viewSize.Width,Size.Height/ viewSize.Height);
				case SizeMode.Resolution:	
				default:
					// This must stay the same factor as in GetImageSize so the drawing exactly
					// fills the bitmap.
					return new Vector(Scale * Resolution / 300,Scale * Resolution / 300);
			}
		}

		/// <summary>
		/// Creates an image for the export
		/// </summary>
		/// <param name="paintMethod">Procedure to draw into the exported data</param>
		/// <param name="viewSize">Size of control with the necessary drawing</param>
		/// <returns>Ready-image</returns>
		public Image CreateImage(PaintCallBack paintMethod,Vector viewSize)
		{
			Vector image=GetImageSize(viewSize);
			// Sizes are rounded to the nearest pixel. A side that rounds to 0 makes the Bitmap
			// constructor throw.
			Bitmap bitmap = new Bitmap((int)Math.Round(image.Width,0),(int)Math.Round(image.Height));
			// At 300 dpi with PageUnit Document (1/300 inch), one drawing unit maps to one pixel
			// before ScaleTransform applies.
			bitmap.SetResolution(300,300);

			using(Graphics graph = Graphics.FromImage(bitmap))
			{
				graph.FillRectangle(Brushes.Transparent,0,0,bitmap.Width,bitmap.Height);
				GDIPlusStream stream = new GDIPlusStream(graph);
				graph.PageUnit = GraphicsUnit.Document;
				graph.TextRenderingHint = TextRenderingHint.AntiAlias;
				graph.InterpolationMode = InterpolationMode.High;
				Vector scale=GetImageScale(viewSize);
				// The transform is applied on top of the document units, so the callback draws in
				// view coordinates.
				graph.ScaleTransform((float)scale.Width,(float)scale.Height);
				paintMethod(stream);
				// The stream is flushed before the Graphics is disposed, so pending drawing
				// reaches the bitmap.
				stream.Flush();
			}
			// The caller owns the returned bitmap and is responsible for disposing it.
			return bitmap;
		}

		/// <summary>
		/// Creates a UserControl-dialog IExport settings
		/// </summary>
		/// <returns>UserControl-dialog</returns>
		public override UserControl CreateOptionsDialog()
		{
			ImageExportDialog dialog = new ImageExportDialog();
			dialog.Export = this;
			return dialog;
		}
		
		/// <summary>
		/// Stores the object in a file Image
		/// </summary>
		/// <param name="paintMethod">Procedure to draw into the exported data</param>
		/// <param name="size">Sets the size of the exporting object</param>
		public override void Save(Stream stream,PaintCallBack paintMethod, Vector size)
		{
			Image image=CreateImage(paintMethod,size);
			image.Save(stream, GetImageFormat());

		}
	}
}
