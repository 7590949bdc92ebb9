using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace GarteTo.Reporting.VelneNo.Syntax.Lexer
{
	/// <summary>
	/// A state of the lexer and the rules that find tokens in it, tried in their order.
	/// </summary>
	public class LexState
	{
		private string name = string.Empty;
		private bool caseSensitive = true;
		private List<LexSyntaxBlock> syntaxBlocks = new List<LexSyntaxBlock>();

		/// <summary>
		/// The rules joined into one expression, and the style and following state of each, as
		/// the lexer compiled them (indexes into the scheme).
		/// </summary>
		internal Regex Expression;
		internal int[] Styles;
		internal int[] LeaveStates;

		/// <summary>
		/// Gets or sets the name the rules refer to the state by.
		/// </summary>
		[XmlAttribute]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets whether the rules match upper and lower case apart.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(true)]
		public bool CaseSensitive
		{
			get { return caseSensitive; }
			set { caseSensitive = value; }
		}

		/// <summary>
		/// Gets the rules of the state.
		/// </summary>
		[XmlElement("Block")]
		public List<LexSyntaxBlock> SyntaxBlocks
		{
			get { return syntaxBlocks; }
		}
	}
}
