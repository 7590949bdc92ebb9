using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.QRBarCode;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A box that shows its Code as a barcode of the symbology CodeType: the linear codes with their
	/// label, QR, Micro QR and PDF417.
	/// </summary>
	[ToolboxImage(typeof(BarCode))]
	[DefaultPropertyBinding("Code")]
	public class BarCode : Box
	{
		private string code = string.Empty;
		private BarCodeType codeType = BarCodeType.Code128;
		private bool showLabel = true;
		private BarCodeLabelPosition labelPosition = BarCodeLabelPosition.BottomCenter;
		private FontDescriptor font;
		private QRCodeSettings qrCodeSettings = new QRCodeSettings();
		private MicroQRCodeSettings microQRCodeSettings = new MicroQRCodeSettings();
		private Pdf417Settings pdf417Settings = new Pdf417Settings();

		/// <summary>
		/// Gets or sets the value encoded.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[ReportBindable]
		[Category("Data")]
		[LocalizableDescription("Reporting.Descriptions", "BarCode.Code", "Determines the value encoded in the bar code.")]
		public string Code
		{
			get { return code; }
			set { code = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the symbology.
		/// </summary>
		[XSerializable]
		[DefaultValue(BarCodeType.Code128)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "BarCode.CodeType", "Determines the type of bar code.")]
		public BarCodeType CodeType
		{
			get { return codeType; }
			set { codeType = value; }
		}

		/// <summary>
		/// Gets or sets whether a linear bar code shows its value as text.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "BarCode.ShowLabel", "Determines whether the value is shown as text beside the bars.")]
		public bool ShowLabel
		{
			get { return showLabel; }
			set { showLabel = value; }
		}

		/// <summary>
		/// Gets or sets where the label stands.
		/// </summary>
		[XSerializable]
		[DefaultValue(BarCodeLabelPosition.BottomCenter)]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "BarCode.LabelPosition", "Determines the position of the label.")]
		public BarCodeLabelPosition LabelPosition
		{
			get { return labelPosition; }
			set { labelPosition = value; }
		}

		/// <summary>
		/// Gets or sets the font of the label; null takes the style's, else Arial 10.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[Category("Appearance")]
		public FontDescriptor Font
		{
			get
			{
				if (font == null && Style != null)
					return Style.Font;
				return font;
			}
			set { font = value; }
		}

		/// <summary>
		/// Gets or sets the settings used when CodeType is QRCode.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public QRCodeSettings QRCodeSettings
		{
			get { return qrCodeSettings; }
			set { qrCodeSettings = value; }
		}

		/// <summary>
		/// Gets or sets the settings used when CodeType is MicroQRCode.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public MicroQRCodeSettings MicroQRCodeSettings
		{
			get { return microQRCodeSettings; }
			set { microQRCodeSettings = value; }
		}

		/// <summary>
		/// Gets or sets the settings used when CodeType is PDF417 or PDF417Compact.
		/// </summary>
		[XSerializable]
		[Category("Appearance")]
		public Pdf417Settings Pdf417Settings
		{
			get { return pdf417Settings; }
			set { pdf417Settings = value; }
		}

		/// <summary>
		/// Copies the code and the bar code settings.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			BarCode barCode = (BarCode)production;
			barCode.code = code;
			barCode.codeType = codeType;
			barCode.showLabel = showLabel;
			barCode.labelPosition = labelPosition;
			barCode.font = font;
			barCode.qrCodeSettings = qrCodeSettings;
			barCode.microQRCodeSettings = microQRCodeSettings;
			barCode.pdf417Settings = pdf417Settings;
		}

		/// <summary>
		/// Paints the bar code inside the margins.
		/// </summary>
		protected override void PaintContent(PaintArguments args, RectangleF rect)
		{
			FontDescriptor descriptor = Font;
			// Pages are painted in world units of 1/300 inch, so is the label font.
			using (Font f = descriptor != null ? descriptor.GetFont() : new Font("Arial", 10))
			using (Font paintFont = new Font(f.FontFamily, f.SizeInPoints * 300f / 72f, f.Style, GraphicsUnit.World))
			{
				BarCodePainter painter = new BarCodePainter();
				painter.CodeType = codeType;
				painter.ShowLabel = showLabel;
				painter.LabelPosition = labelPosition;
				painter.Font = paintFont;
				painter.QRCodeSettings = qrCodeSettings;
				painter.MicroQRCodeSettings = microQRCodeSettings;
				painter.Pdf417Settings = pdf417Settings;
				painter.PaintCode(args.Graphics, GetContentRectangle(rect), code);
			}
		}
	}
}
