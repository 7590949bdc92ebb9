/*
 * Holds the export settings that the fill and shape adapters read. The parameterless constructor
 * keeps the defaults: 96 dpi, no fill replacement, normal package compression and original image
 * resolution.
 */
namespace GarteTo.Reporting.Export.Xps
{
	using System.IO.Packaging;

	public class Options
	{
		/// <summary>
		/// This resolution applies only when KeepOriginalImageResolution is false, and no range
		/// check is made here.
		/// </summary>
		private int imageResolution = 96;
		/// <summary>
		/// When true, fills without their own adapter are painted in their replacement colour
		/// instead of being rasterised.
		/// </summary>
		private bool replaceFill = false;
		private CompressionOption documentCompressionOption = CompressionOption.Normal;
		private bool keepOriginalImageResolution = true;

		public int ImageResolution
		{
			get { return imageResolution; }
			set { imageResolution = value; }
		}

		public bool ReplaceFill
		{
			get { return replaceFill; }
			set { replaceFill = value; }
		}

		public CompressionOption DocumentCompressionOption
		{
			get { return documentCompressionOption; }
			set { documentCompressionOption = value; }
		}

		public bool KeepOriginalImageResolution
		{
			get { return keepOriginalImageResolution; }
			set { keepOriginalImageResolution = value; }
		}

		public Options()
		{
		}

		public Options(int imageResolution, bool replaceFill, CompressionOption documentCompressionOption, bool keepOriginalImageResolution)
		{
			this.imageResolution = imageResolution;
			this.replaceFill = replaceFill;
			this.documentCompressionOption = documentCompressionOption;
			this.keepOriginalImageResolution = keepOriginalImageResolution;
		}
	}
}
