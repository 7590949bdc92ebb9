using System;
using System.Drawing;
using GarteTo.Framework.Drawing.PDF417BarCode;
using GarteTo.Framework.Drawing.QRBarCode;
using GarteTo.Framework.Drawing.QRBarCode.LinearMatrix;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Paints a value as a barcode of the given BarCodeType into a rectangle: the linear symbologies
	/// with their human readable label, QR, Micro QR and PDF417 through their encoders.
	/// </summary>
	[ExcludeDocumentation]
	public class BarCodePainter
	{
		/// <summary>
		/// Quiet zone left free on each side of a linear symbol, in modules.
		/// </summary>
		private const int QuietZone = 10;

		private BarCodeType codeType = BarCodeType.Code128;
		private bool showLabel = true;
		private BarCodeLabelPosition labelPosition = BarCodeLabelPosition.BottomCenter;
		private Font font;
		private QRCodeSettings qrCodeSettings;
		private MicroQRCodeSettings microQRCodeSettings;
		private Pdf417Settings pdf417Settings;

		/// <summary>
		/// Gets or sets the symbology.
		/// </summary>
		public BarCodeType CodeType
		{
			get { return codeType; }
			set { codeType = value; }
		}

		/// <summary>
		/// Gets or sets whether a linear symbol is painted with its human readable label.
		/// </summary>
		public bool ShowLabel
		{
			get { return showLabel; }
			set { showLabel = value; }
		}

		/// <summary>
		/// Gets or sets where the label stands.
		/// </summary>
		public BarCodeLabelPosition LabelPosition
		{
			get { return labelPosition; }
			set { labelPosition = value; }
		}

		/// <summary>
		/// Gets or sets the font of the label; null paints no label.
		/// </summary>
		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		/// <summary>
		/// Gets or sets the settings of QRCode; null takes the defaults.
		/// </summary>
		public QRCodeSettings QRCodeSettings
		{
			get { return qrCodeSettings; }
			set { qrCodeSettings = value; }
		}

		/// <summary>
		/// Gets or sets the settings of MicroQRCode; null takes the defaults.
		/// </summary>
		public MicroQRCodeSettings MicroQRCodeSettings
		{
			get { return microQRCodeSettings; }
			set { microQRCodeSettings = value; }
		}

		/// <summary>
		/// Gets or sets the settings of PDF417 and PDF417Compact; null takes the defaults.
		/// </summary>
		public Pdf417Settings Pdf417Settings
		{
			get { return pdf417Settings; }
			set { pdf417Settings = value; }
		}

		/// <summary>
		/// Paints the code into the rectangle; an empty code paints nothing. A value the symbology
		/// cannot hold is painted as the error message in red, as the QR painter does.
		/// </summary>
		public void PaintCode(Graphics g, RectangleF rect, string code)
		{
			if (rect.Width <= 0 || rect.Height <= 0 || string.IsNullOrEmpty(code))
				return;
			try
			{
				switch (codeType)
				{
					case BarCodeType.QRCode:
					case BarCodeType.MicroQRCode:
						PaintQR(g, rect, code);
						break;
					case BarCodeType.PDF417:
					case BarCodeType.PDF417Compact:
						PaintPdf417(g, rect, code);
						break;
					default:
						PaintLinear(g, rect, LinearEncoder.Encode(codeType, code));
						break;
				}
			}
			catch (ArgumentException exception)
			{
				Font errorFont = font != null ? font : new Font("Times New Roman", 10);
				g.DrawString(exception.Message, errorFont, Brushes.Red, rect);
				if (errorFont != font)
					errorFont.Dispose();
			}
		}

		private void PaintQR(Graphics g, RectangleF rect, string code)
		{
			// The symbol is square; it is centred in the rectangle.
			float side = Math.Min(rect.Width, rect.Height);
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.TranslateTransform(rect.X + (rect.Width - side) / 2, rect.Y + (rect.Height - side) / 2);
			if (codeType == BarCodeType.QRCode)
				new QRCodeMatrix().RepaintBarCode(g, qrCodeSettings ?? new QRCodeSettings(), new SizeF(side, side), code);
			else
				new MicroQRCodeMatrix().RepaintBarCode(g, microQRCodeSettings ?? new MicroQRCodeSettings(), new SizeF(side, side), code);
			g.Restore(state);
		}

		private void PaintPdf417(Graphics g, RectangleF rect, string code)
		{
			Pdf417Settings settings = pdf417Settings ?? new Pdf417Settings();
			string error = Pdf417Settings.IsValidSettings(code, settings.RowsCount, settings.ColumnsCount, settings.ErrorLevel, settings.Type);
			if (error != null)
				throw new ArgumentException(error);
			PDF417Logic logic;
			switch (settings.Type)
			{
				case TypeBarCode.ByteMode:
					logic = new PDF417ByteMode(code, settings.ColumnsCount, settings.RowsCount, settings.ErrorLevel);
					break;
				case TypeBarCode.NumericMode:
					logic = new PDF417NumericMode(code, settings.ColumnsCount, settings.RowsCount, settings.ErrorLevel);
					break;
				default:
					logic = new PDF417TextMode(code, settings.ColumnsCount, settings.RowsCount, settings.ErrorLevel);
					break;
			}
			bool compact = codeType == BarCodeType.PDF417Compact;
			SymbolBitsImage symbol = logic.GetSymbolBitsImage(compact);
			Module module = Module.ComputeSizeModule(compact, rect.Width, rect.Height, symbol);
			Painter painter = new Painter();
			painter.Symbol = symbol;
			painter.Draw(g, Color.Black, module, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// Paints the modules side by side over the width less the quiet zones, and the label above or
		/// below them. Guard bars reach half way into a label below or above.
		/// </summary>
		private void PaintLinear(Graphics g, RectangleF rect, LinearSymbol symbol)
		{
			string modules = symbol.Modules;
			float moduleWidth = rect.Width / (modules.Length + 2 * QuietZone);
			bool label = showLabel && font != null && !string.IsNullOrEmpty(symbol.Text);
			float labelHeight = label ? Math.Min(font.GetHeight(g), rect.Height / 2) : 0;
			bool top = labelPosition >= BarCodeLabelPosition.TopLeft;
			RectangleF bars = new RectangleF(rect.X, top ? rect.Y + labelHeight : rect.Y, rect.Width, rect.Height - labelHeight);
			float x = rect.X + QuietZone * moduleWidth;
			for (int i = 0; i < modules.Length; )
			{
				char module = modules[i];
				int run = 1;
				while (i + run < modules.Length && modules[i + run] == module)
					run++;
				RectangleF bar = new RectangleF(x + i * moduleWidth, bars.Y, run * moduleWidth, bars.Height);
				if (module == '2')
				{
					// A short PostNet bar is 40 percent of a full one, on the base line.
					bar.Y = bars.Bottom - bars.Height * 0.4f;
					bar.Height = bars.Height * 0.4f;
				}
				else if (module == '3')
				{
					bar.Height += labelHeight / 2;
					if (top)
						bar.Y -= labelHeight / 2;
				}
				if (module != '0')
					g.FillRectangle(Brushes.Black, bar);
				i += run;
			}
			if (!label)
				return;
			RectangleF text = new RectangleF(rect.X, top ? rect.Y : bars.Bottom, rect.Width, labelHeight);
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				int column = (int)labelPosition % 3;
				format.Alignment = column == 0 ? StringAlignment.Near : column == 1 ? StringAlignment.Center : StringAlignment.Far;
				format.LineAlignment = StringAlignment.Center;
				g.DrawString(symbol.Text, font, Brushes.Black, text, format);
			}
		}
	}
}
