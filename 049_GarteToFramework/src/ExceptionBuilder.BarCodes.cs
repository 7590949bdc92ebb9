using System;

using GarteTo.Framework.Localization;

namespace GarteTo.Framework
{
	/// <summary>
	/// Build methods for the exceptions of the QR and PDF417 barcodes.
	/// </summary>
	public static partial class ExceptionBuilder
	{
		/// <summary>
		/// Creates the exception for a QR version outside 1 to the symbology's highest version.
		/// </summary>
		/// <param name="maxVersion">The highest version allowed.</param>
		public static Exception SetVersionQrCode(int maxVersion)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Exceptions", "SetVersionQrCode", "Version of QR code must be between 1 and {0}");
			return new ArgumentOutOfRangeException("value", string.Format(message, maxVersion));
		}

		/// <summary>
		/// Creates the exception for an error correction level that the Micro QR version lacks.
		/// </summary>
		public static Exception SetMicroCodeVersionException()
		{
			string message = Language.CurrentLanguage.GetString("Framework.Exceptions", "SetMicroCodeVersionException", "This error correction level is not supported by this version of Micro QR code");
			return new ArgumentException(message);
		}

		/// <summary>
		/// Creates the exception for data that does not fit the data capacity of the symbol.
		/// </summary>
		public static Exception GetDataCodewordsException()
		{
			string message = Language.CurrentLanguage.GetString("Framework.Exceptions", "GetDataCodewordsException", "Data does not fit into the QR code of this version and error correction level");
			return new InvalidOperationException(message);
		}

		/// <summary>
		/// Creates the exception for a character that no QR mode can encode.
		/// </summary>
		/// <param name="symbol">The character.</param>
		public static Exception GetUnknownSymbolException(string symbol)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Exceptions", "GetUnknownSymbolException", "Symbol '{0}' cannot be encoded in QR code");
			return new ArgumentException(string.Format(message, symbol));
		}

		/// <summary>
		/// Creates the exception for a character that has no Shift JIS code.
		/// </summary>
		/// <param name="unicode">The character's code point.</param>
		public static Exception GetKanjiSymbolJISCode(string unicode)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Exceptions", "GetKanjiSymbolJISCode", "Symbol with code {0} has no Shift JIS code");
			return new ArgumentException(string.Format(message, unicode));
		}

		/// <summary>
		/// Creates the exception for a mode that the QR version has no mode indicator for.
		/// </summary>
		/// <param name="key">The version and mode.</param>
		public static Exception GetModeIndicatorException(string key)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Exceptions", "GetModeIndicatorException", "No mode indicator for {0}");
			return new ArgumentException(string.Format(message, key));
		}

		/// <summary>
		/// Creates the exception for a version and error correction level with no characteristics.
		/// </summary>
		/// <param name="key">The version and level.</param>
		public static Exception GetCorrectionCharacteristicException(string key)
		{
			string message = Language.CurrentLanguage.GetString("Framework.Exceptions", "GetCorrectionCharacteristicException", "No error correction characteristics for {0}");
			return new ArgumentException(string.Format(message, key));
		}
	}
}
