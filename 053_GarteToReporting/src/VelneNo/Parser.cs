using System.ComponentModel;
using GarteTo.Reporting.VelneNo.Syntax.Lexer;

namespace GarteTo.Reporting.VelneNo
{
	/// <summary>
	/// Base of the parsers an editor highlights its text with. A parser cuts a line into tokens,
	/// one call of <see cref="ParseText"/> a token, and tells the style of each; the styles are
	/// those of its <see cref="Scheme"/>. Its <see cref="State"/> carries what a line leaves open
	/// (a block comment) on to the next line.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public abstract class Parser : Component
	{
		private ILexScheme scheme = new LexScheme();
		private int state;
		private int defaultState;

		/// <summary>
		/// Gets or sets the styles and rules of the parser.
		/// </summary>
		public virtual ILexScheme Scheme
		{
			get { return scheme; }
			set { scheme = value; }
		}

		/// <summary>
		/// Gets or sets the state the last token left the parser in.
		/// </summary>
		[Browsable(false)]
		public virtual int State
		{
			get { return state; }
			set { state = value; }
		}

		/// <summary>
		/// Gets or sets the state the first line of a text starts in.
		/// </summary>
		[DefaultValue(0)]
		public virtual int DefaultState
		{
			get { return defaultState; }
			set { defaultState = value; }
		}

		/// <summary>
		/// Finds the token that starts at <paramref name="pos"/> of line <paramref name="s"/>, the
		/// parser being in <paramref name="state"/>: sets <paramref name="len"/> to its length and
		/// <paramref name="token"/> to its kind, leaves <see cref="State"/> as the token leaves it
		/// and returns the index of its style in the scheme, or -1 for none.
		/// </summary>
		public abstract int ParseText(int state, int line, string s, ref int pos, ref int len, ref int token);
	}
}
