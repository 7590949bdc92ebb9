/*
 * Declares the PDF417 encoding modes: text, byte and numeric.
 */
using System;
using System.Drawing.Imaging;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
	#region Type Enumeration
	public enum TypeBarCode			
	{ 
		TextMode,	
		ByteMode,	
		NumericMode 
	};
	#endregion
}
