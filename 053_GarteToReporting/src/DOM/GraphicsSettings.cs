/*
 * Holds four GDI+ rendering options as one serializable, cloneable value: compositing quality,
 * interpolation, smoothing and the text rendering hint. Each setter calls the inherited
 * CheckMutable before it stores a value. Three setters also replace the enum's Invalid member with
 * Default, so those fields never hold Invalid. The copy constructor and Clone make a new instance
 * with the same four values. IsDefault checks every option against the same values named in the
 * DefaultValue attributes.
 */
using System.ComponentModel;
using GarteTo.Framework;
using System.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Utilities;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace GarteTo.Reporting.DOM
{
	[TypeConverter(typeof(Framework.Utilities.GenericTypeConverter))]
	public class GraphicsSettings : Framework.Atom
	{		
		public GraphicsSettings()
		{			
		}

		public GraphicsSettings(GraphicsSettings settings)            
		{						
			// Values are read through the source's getters but written straight into this
			// instance's fields, so CheckMutable is not called here; a null argument throws
			// NullReferenceException.
			this.interpolationMode = settings.InterpolationMode;
			this.compositingQuality = settings.CompositingQuality;
			this.smoothingMode = settings.SmoothingMode;
			this.textRenderingHint = settings.TextRenderingHint; 			
		}

		private CompositingQuality compositingQuality = CompositingQuality.Default;
		[LocalizableDescription("Reporting.Descriptions", "GraphicsSettings.CompositingQuality", "Determines the rendering quality of composited images.")]
		[DefaultValue(CompositingQuality.Default)]
		[XSerializable]
		public CompositingQuality CompositingQuality
		{
			get
			{
				return compositingQuality;
			}
			set
			{
				CheckMutable();
				compositingQuality = value;

				// Assigning CompositingQuality.Invalid stores Default instead, so the getter then
				// returns Default.
				if (compositingQuality == CompositingQuality.Invalid)
					compositingQuality = CompositingQuality.Default;
			}
		}

		private InterpolationMode interpolationMode = InterpolationMode.Default;
		[LocalizableDescription("Reporting.Descriptions", "GraphicsSettings.InterpolationMode", "Determines the interpolation mode.")]
		[XSerializable]
		[DefaultValue(InterpolationMode.Default)]
		public InterpolationMode InterpolationMode
		{
			get
			{
				return interpolationMode;
			}
			set
			{
				CheckMutable();
				interpolationMode = value;
				
				if (interpolationMode == InterpolationMode.Invalid)
					interpolationMode = InterpolationMode.Default;
			}
		}

		private SmoothingMode smoothingMode = SmoothingMode.Default;
		[DefaultValue(SmoothingMode.Default)]
		[XSerializable]
		[LocalizableDescription("Reporting.Descriptions", "GraphicsSettings.SmoothingMode", "Determines the rendering quality.")]
		public SmoothingMode SmoothingMode
		{
			get
			{
				return smoothingMode;
			}
			set
			{
				CheckMutable();
				smoothingMode = value;
				if (smoothingMode == SmoothingMode.Invalid)
					smoothingMode = SmoothingMode.Default;
			}
		}

		private TextRenderingHint textRenderingHint = TextRenderingHint.SystemDefault;
		[DefaultValue(TextRenderingHint.SystemDefault)]
		[XSerializable]
		[LocalizableDescription("Reporting.Descriptions", "GraphicsSettings.TextRenderingHint", "Determines the rendering mode for text.")]
		public TextRenderingHint TextRenderingHint
		{
			get
			{
				return textRenderingHint;
			}
			set
			{
				CheckMutable();
				// No Invalid mapping here: TextRenderingHint has no Invalid member, so any
				// assigned value is stored as given.
				textRenderingHint = value;
			}
		}

		/// <summary>
		/// True only when all four options equal their defaults; text uses SystemDefault, not a
		/// Default member.
		/// </summary>
		internal bool IsDefault()
		{
			return CompositingQuality == CompositingQuality.Default &&
					InterpolationMode == InterpolationMode.Default &&
					SmoothingMode == SmoothingMode.Default &&
					TextRenderingHint == TextRenderingHint.SystemDefault;
		}

		public override object Clone()
		{
			return new GraphicsSettings(this);
		}
	}
}
