/*
 * Enumerates the RTF tokens: paragraph and font controls, color and font tables, character
 * formatting, quotes, braces, plain text, Unknow for unrecognized words, and EndOfText.
 */
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public enum RtfToken
	{
		Sl, Sa, Sb, Fi, Li, Ri, Slmult, Ql, Qr, Qj, Qc, F, Fs, Tab, Rtf,
		Red, Green, Blue, Colortbl,
		Fnil, Froman, Fswiss, Fmodern, Fscript, Fdecor, Ftech, Fbidi, Fdeff, Fonttbl,
		Ul, Ulnone, B, I, Cb, Cf, Highlight, Stylesheet, Ansicpg, U, Par, Pard,
		Lquote, Rquote, AnsiSymbol, Line, Semicolon, OpeningBraket, ClosingBraket,
		Unknow, Text, EndOfText, Info, Loch, Hich, Dbch
	}
}
