using System.Collections.Generic;

namespace GarteTo.Reporting.VelneNo.Syntax.Lexer
{
	/// <summary>
	/// The styles and the lexical rules of a language.
	/// </summary>
	public interface ILexScheme
	{
		/// <summary>
		/// Styles the tokens are painted with; a rule names one.
		/// </summary>
		List<LexStyle> Styles { get; }

		/// <summary>
		/// States of the lexer, each with its rules; the first is the state a text starts in.
		/// </summary>
		List<LexState> States { get; }

		/// <summary>
		/// Removes all styles and states.
		/// </summary>
		void Clear();
	}
}
