/*
 * Defines the text format categories, from General to Custom, and the three vertical text
 * alignments.
 */
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	public enum TextFormatStyle
	{
		General,
		Number,
		Currency,
		Date,
		Time,
		Percentage,
		Custom
	}

	[ExcludeDocumentation]
	public enum VerticalTextAlignment
	{
		Top, Center, Bottom
	}
}
