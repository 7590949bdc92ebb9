using System;
using System.Collections.Generic;
using System.Drawing;
using GarteTo.Reporting.VelneNo.Common;
using GarteTo.Reporting.VelneNo.Syntax;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// The text an editor shows: its lines, caret, bookmarks, undo history and highlighting.
	/// Positions are points, X the character in the line and Y the line. Edits between
	/// BeginUpdate and EndUpdate are undone in one step.
	/// </summary>
	public interface ITextSource : ITextSearch, IUpdate
	{
		/// <summary>
		/// Raised after the text changed, once for a batch of edits.
		/// </summary>
		event EventHandler Changed;

		/// <summary>
		/// Gets the lines of the text.
		/// </summary>
		StringList Lines { get; }

		/// <summary>
		/// Gets or sets the whole text; setting it forgets the undo history and the bookmarks.
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// Gets or sets the parser that highlights the text; null leaves it plain.
		/// </summary>
		Parser Lexer { get; set; }

		/// <summary>
		/// Gets or sets the caret; a position outside the text is moved to its nearest place.
		/// </summary>
		Point Position { get; set; }

		/// <summary>
		/// Gets the bookmarks; they move with the lines they mark.
		/// </summary>
		List<IBookMark> BookMarks { get; }

		/// <summary>
		/// Gets whether there is an edit to undo.
		/// </summary>
		bool CanUndo { get; }

		/// <summary>
		/// Gets whether there is an undone edit to redo.
		/// </summary>
		bool CanRedo { get; }

		/// <summary>
		/// Undoes the last edit (or batch, or run of typing).
		/// </summary>
		bool Undo();

		/// <summary>
		/// Redoes the last undone edit.
		/// </summary>
		bool Redo();

		/// <summary>
		/// Inserts text at the caret and puts the caret after it.
		/// </summary>
		void InsertText(string text, UpdateReason reason);

		/// <summary>
		/// Deletes the text between two positions and puts the caret where it was.
		/// </summary>
		void DeleteText(Point start, Point end, UpdateReason reason);

		/// <summary>
		/// Returns the text between two positions, lines joined with CR LF.
		/// </summary>
		string GetText(Point start, Point end);

		/// <summary>
		/// Returns the style index of each character of a line, as the lexer finds them, or null
		/// without a lexer.
		/// </summary>
		short[] GetColorData(int index);
	}
}
