/*
 * Defines the enumerations used for barcode drawing: an X or Y axis choice, the supported
 * symbologies from linear codes through PDF417 and QR, and where a barcode's text label is placed.
 * Here QR Code is listed last.
 */
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace GarteTo.Framework.Drawing
{
	public enum Direction { X, Y }

	public enum BarCodeType
	{
		Code_2_5_interleaved, Code_2_5_industrial, 
        Code_2_5_matrix, Code39, Code39Extended, 
        Code128A, Code128B, Code128C, Code128, Code93, Code93Extended,
        CodeMSI, CodePostNet, CodeCodabar,
        CodeEAN8, CodeJAN8, CodeEAN13, CodeJAN13,
        CodeUPC_A, CodeUPC_E0, CodeUPC_E1, CodeUPC_Supp2, CodeUPC_Supp5,
		CodeEAN128, CodeEAN128A, CodeEAN128B, CodeEAN128C, 
        Japan_Postal, 
        PDF417, PDF417Compact, 
        QRCode, MicroQRCode
	}

	/// <summary>
	/// There are six label positions, above or below the code and aligned left, center or right.
	/// </summary>
	public enum BarCodeLabelPosition {BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight}
}
