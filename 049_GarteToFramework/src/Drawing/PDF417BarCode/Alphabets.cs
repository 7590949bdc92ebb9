/*
 * Defines PDF417 text-compaction helpers: the kinds of escape characters and a flags enum of text
 * sub-modes.
 */
using System;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
	#region EscapeChars Enumeration
	internal enum EscapeChars
	{
		ALMixedChar,
		ALPunctChar,
		LLChar,
		MLChar,
		PLChar,
		PSChar,
		ASChar,
		NULLChar
	};
	#endregion

	#region TextCompactionMode Enumeration
	/// <summary>
	/// Members are bit flags, so a combined value such as AlphaOrMixed (1 | 8 = 9) matches a single
	/// mode when tested with a bitwise AND.
	/// </summary>
	[Flags]
	internal	enum TextCompactionMode  
	{ 
		Alpha = 1,
		Lower = 2,
		Mixed = 8,
		Punctuation = 16,

		AlphaOrLowerOrMixed	   = Alpha | Lower | Mixed,
		AlphaOrMixed		   = Alpha | Mixed,
		AlphaOrLower		   = Alpha | Lower,
		MixedOrPunctuation	   = Mixed | Punctuation
	};
	#endregion	
}
