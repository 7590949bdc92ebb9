using System.ComponentModel;
using System.Xml.Serialization;

namespace GarteTo.Reporting.VelneNo.Syntax.Lexer
{
	/// <summary>
	/// A rule of a lexer state: a regular expression for a token, the style it is painted with and
	/// the state the lexer goes on in after it.
	/// </summary>
	public class LexSyntaxBlock
	{
		private string expression = string.Empty;
		private string style = string.Empty;
		private string leaveState = string.Empty;

		/// <summary>
		/// Gets or sets the regular expression of the token; it is matched where the token starts.
		/// </summary>
		[XmlText]
		public string Expression
		{
			get { return expression; }
			set { expression = value; }
		}

		/// <summary>
		/// Gets or sets the name of the style of the token.
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>
		/// Gets or sets the name of the state after the token; empty stays in the same state.
		/// </summary>
		[XmlAttribute]
		[DefaultValue("")]
		public string LeaveState
		{
			get { return leaveState; }
			set { leaveState = value; }
		}
	}
}
