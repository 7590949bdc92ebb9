using System.Collections.Generic;
using System.Xml.Serialization;

namespace GarteTo.Reporting.VelneNo.Syntax.Lexer
{
	/// <summary>
	/// The styles and the lexical rules of a language, as a <see cref="Lexer.XmlScheme"/> writes
	/// them:
	/// <code>
	/// &lt;LexScheme&gt;
	///   &lt;Styles&gt;&lt;Style Name="comments" ForeColor="Green" FontStyle="Italic" /&gt;&lt;/Styles&gt;
	///   &lt;States&gt;&lt;State Name="normal"&gt;&lt;Block Style="comments"&gt;//.*&lt;/Block&gt;&lt;/State&gt;&lt;/States&gt;
	/// &lt;/LexScheme&gt;
	/// </code>
	/// </summary>
	[XmlRoot("LexScheme")]
	public class LexScheme : ILexScheme
	{
		private List<LexStyle> styles = new List<LexStyle>();
		private List<LexState> states = new List<LexState>();

		/// <summary>
		/// Gets the styles the tokens are painted with.
		/// </summary>
		[XmlArray("Styles")]
		[XmlArrayItem("Style")]
		public List<LexStyle> Styles
		{
			get { return styles; }
		}

		/// <summary>
		/// Gets the states of the lexer; the first is the state a text starts in.
		/// </summary>
		[XmlArray("States")]
		[XmlArrayItem("State")]
		public List<LexState> States
		{
			get { return states; }
		}

		/// <summary>
		/// Removes all styles and states.
		/// </summary>
		public void Clear()
		{
			styles.Clear();
			states.Clear();
		}
	}
}
