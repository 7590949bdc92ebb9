namespace GarteTo.Framework.Text
{
	/// <summary>
	/// Serves to read a source text within the framing element.
	/// </summary>
	[ExcludeDocumentation]	
	public abstract class FormattedTextReader
	{
		/// <summary>
		/// Appends text to the end of the framing element.
		/// </summary>
		/// <param name="formattedText">The object that describes the contents of the framing element.</param>
		/// <param name="text">The text to append to the framing element.</param>
		public abstract void AppendText(IFormattedText formattedText, string text);
	}
}
