  
/*
 * Declares QR code settings: the error-correction level, the data encoding mode, the mask pattern
 * with an Auto choice, and the four Micro QR masks.
 */
namespace GarteTo.Framework.Drawing.QRBarCode
{
	#region enumerated types
	public enum QRCodeErrorCorrectionLevel
	{
		/// <summary>
		/// M is listed first, so it is the zero default value.
		/// </summary>
		M,
		L,
		H,
		Q
	}

	public enum QRCodeMode
	{
		NumericMode,
		AlphanumericMode,
		ByteMode,
		Kanji
	}

	public enum QRCodeMask
	{
		Mask000,
		Mask001,
		Mask010,
		Mask011,
		Mask100,
		Mask101,
		Mask110,
		Mask111,
		Auto
	}

	public enum MicroQRCodeMask
	{
		Mask00,
		Mask01,
		Mask10,
		Mask11
	}
	#endregion
}
