using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using GarteTo.Reporting.VelneNo.Syntax;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// The text an editor shows: its lines, caret, bookmarks, undo history and highlighting.
	/// Each edit is recorded as <see cref="UndoData"/> in an <see cref="UndoList"/>; the steps of
	/// one group (a batch, or a run of typed or deleted characters under
	/// <see cref="UndoOptions.GroupUndo"/>) share their UpdateCount and are undone together. The
	/// lexer states at the ends of the lines are kept until an edit above them.
	/// </summary>
	[ToolboxItem(true)]
	public class TextSource : Component, ITextSource
	{
		private StringList lines = new StringList();
		private Parser lexer;
		private Point position;
		private List<IBookMark> bookMarks = new List<IBookMark>();
		private IUndoList undoList = new UndoList();
		private IUndoList redoList = new UndoList();
		private UndoOptions undoOptions = EditConsts.DefaultUndoOptions;
		private int updateCount;
		private int group;
		private bool changed;
		private List<int> lineStates = new List<int>();
		private int validStates;

		/// <summary>
		/// Initializes a new instance of the TextSource class with one empty line.
		/// </summary>
		public TextSource()
		{
			lines.Add(string.Empty);
		}

		/// <summary>
		/// Raised after the text changed, once for a batch of edits.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Gets the lines of the text.
		/// </summary>
		[Browsable(false)]
		public StringList Lines
		{
			get { return lines; }
		}

		/// <summary>
		/// Gets or sets the whole text; setting it forgets the undo history and the bookmarks.
		/// </summary>
		public virtual string Text
		{
			get { return lines.Text; }
			set
			{
				lines.Text = value;
				position = Point.Empty;
				bookMarks.Clear();
				undoList.Clear();
				redoList.Clear();
				validStates = 0;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the parser that highlights the text; null leaves it plain.
		/// </summary>
		[DefaultValue(null)]
		public virtual Parser Lexer
		{
			get { return lexer; }
			set
			{
				lexer = value;
				validStates = 0;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the caret; a position outside the text is moved to its nearest place.
		/// </summary>
		[Browsable(false)]
		public virtual Point Position
		{
			get { return position; }
			set { position = Clamp(value); }
		}

		/// <summary>
		/// Gets the bookmarks; they move with the lines they mark.
		/// </summary>
		[Browsable(false)]
		public List<IBookMark> BookMarks
		{
			get { return bookMarks; }
		}

		/// <summary>
		/// Gets whether there is an edit to undo.
		/// </summary>
		[Browsable(false)]
		public bool CanUndo
		{
			get { return undoList.UndoCount > 0; }
		}

		/// <summary>
		/// Gets whether there is an undone edit to redo.
		/// </summary>
		[Browsable(false)]
		public bool CanRedo
		{
			get { return redoList.UndoCount > 0; }
		}

		#region Editing

		/// <summary>
		/// Inserts text at the caret and puts the caret after it.
		/// </summary>
		public virtual void InsertText(string text, UpdateReason reason)
		{
			if (string.IsNullOrEmpty(text))
				return;
			Point start = position;
			Record(UndoOperation.Insert, text, start, reason);
			position = Insert(start, text);
			OnChanged();
		}

		/// <summary>
		/// Deletes the text between two positions and puts the caret where it was.
		/// </summary>
		public virtual void DeleteText(Point start, Point end, UpdateReason reason)
		{
			Order(ref start, ref end);
			if (start == end)
				return;
			string text = GetText(start, end);
			Record(UndoOperation.Delete, text, start, reason);
			Delete(start, end);
			position = start;
			OnChanged();
		}

		/// <summary>
		/// Returns the text between two positions, lines joined with CR LF.
		/// </summary>
		public string GetText(Point start, Point end)
		{
			Order(ref start, ref end);
			if (start.Y == end.Y)
				return lines[start.Y].Substring(start.X, end.X - start.X);
			StringBuilder text = new StringBuilder(lines[start.Y].Substring(start.X));
			for (int i = start.Y + 1; i < end.Y; i++)
				text.Append("\r\n").Append(lines[i]);
			return text.Append("\r\n").Append(lines[end.Y].Substring(0, end.X)).ToString();
		}

		/// <summary>
		/// Opens a batch: its edits are undone in one step, and Changed is raised once, when the
		/// batch closes.
		/// </summary>
		public int BeginUpdate()
		{
			if (updateCount++ == 0)
			{
				group++;
				changed = false;
			}
			undoList.BeginUpdate();
			return updateCount;
		}

		/// <summary>
		/// Closes a batch.
		/// </summary>
		public int EndUpdate()
		{
			undoList.EndUpdate();
			if (--updateCount == 0 && changed)
				OnChanged();
			return updateCount;
		}

		/// <summary>
		/// Raises Changed, or notes the change until the batch closes.
		/// </summary>
		protected virtual void OnChanged()
		{
			changed = updateCount > 0;
			if (!changed && Changed != null)
				Changed(this, EventArgs.Empty);
		}

		private Point Insert(Point at, string text)
		{
			string[] parts = StringItem.Split(text);
			string line = lines[at.Y];
			string tail = line.Substring(at.X);
			Point end = new Point(parts[parts.Length - 1].Length, at.Y + parts.Length - 1);
			if (parts.Length == 1)
				end.X += at.X;
			lines[at.Y] = line.Substring(0, at.X) + parts[0];
			for (int i = 1; i < parts.Length; i++)
				lines.Insert(at.Y + i, parts[i]);
			lines[end.Y] = lines[end.Y] + tail;
			foreach (IBookMark bookMark in bookMarks)
				if (bookMark.Line > at.Y)
					bookMark.Line += parts.Length - 1;
			InvalidateStates(at.Y);
			return end;
		}

		private void Delete(Point start, Point end)
		{
			lines[start.Y] = lines[start.Y].Substring(0, start.X) + lines[end.Y].Substring(end.X);
			lines.RemoveRange(start.Y + 1, end.Y - start.Y);
			bookMarks.RemoveAll(delegate(IBookMark bookMark) { return bookMark.Line > start.Y && bookMark.Line <= end.Y; });
			foreach (IBookMark bookMark in bookMarks)
				if (bookMark.Line > end.Y)
					bookMark.Line -= end.Y - start.Y;
			InvalidateStates(start.Y);
		}

		private static Point EndOf(Point start, string text)
		{
			string[] parts = StringItem.Split(text);
			return new Point((parts.Length == 1 ? start.X : 0) + parts[parts.Length - 1].Length, start.Y + parts.Length - 1);
		}

		private Point Clamp(Point point)
		{
			int y = Math.Max(0, Math.Min(point.Y, lines.Count - 1));
			return new Point(Math.Max(0, Math.Min(point.X, lines[y].Length)), y);
		}

		private void Order(ref Point start, ref Point end)
		{
			start = Clamp(start);
			end = Clamp(end);
			if (start.Y > end.Y || (start.Y == end.Y && start.X > end.X))
			{
				Point swap = start;
				start = end;
				end = swap;
			}
		}

		#endregion

		#region Undo

		/// <summary>
		/// Records an edit. A typed or deleted character that goes on from the last one joins its
		/// group; any other edit outside a batch opens a new group. A new edit forgets what was
		/// undone.
		/// </summary>
		private void Record(UndoOperation operation, string text, Point at, UpdateReason reason)
		{
			redoList.Clear();
			if ((undoOptions & UndoOptions.AllowUndo) == 0)
				return;
			if (updateCount == 0 && !Continues(operation, text, at, reason))
				group++;
			UndoData data = new UndoData(operation, text);
			data.Position = at;
			data.Reason = reason;
			data.UpdateCount = group;
			undoList.Add(data);
		}

		private bool Continues(UndoOperation operation, string text, Point at, UpdateReason reason)
		{
			if ((undoOptions & UndoOptions.GroupUndo) == 0 || reason == UpdateReason.Other || undoList.Count == 0)
				return false;
			IUndoData last = undoList[undoList.Count - 1];
			if (last.UpdateCount != group || last.Reason != reason || last.Operation != operation
				|| last.Position.Y != at.Y || text.IndexOfAny(new char[] { '\r', '\n' }) >= 0)
				return false;
			if (operation == UndoOperation.Insert)
				return last.Position.X + ((string)last.Data).Length == at.X;
			// Delete goes on at the same place, Backspace ends where the last one started.
			return at.X == last.Position.X || at.X + text.Length == last.Position.X;
		}

		/// <summary>
		/// Undoes the last group of edits; the caret goes where they happened.
		/// </summary>
		public virtual bool Undo()
		{
			if (!CanUndo)
				return false;
			int undone = undoList[undoList.Count - 1].UpdateCount;
			while (undoList.Count > 0 && undoList[undoList.Count - 1].UpdateCount == undone)
			{
				IUndoData data = undoList[undoList.Count - 1];
				undoList.RemoveAt(undoList.Count - 1);
				if (data.Operation == UndoOperation.Insert)
				{
					Delete(data.Position, EndOf(data.Position, (string)data.Data));
					position = data.Position;
				}
				else if (data.Operation == UndoOperation.Delete)
					position = Insert(data.Position, (string)data.Data);
				redoList.Add(data);
			}
			OnChanged();
			return true;
		}

		/// <summary>
		/// Redoes the last undone group of edits.
		/// </summary>
		public virtual bool Redo()
		{
			if (!CanRedo)
				return false;
			int redone = redoList[redoList.Count - 1].UpdateCount;
			while (redoList.Count > 0 && redoList[redoList.Count - 1].UpdateCount == redone)
			{
				IUndoData data = redoList[redoList.Count - 1];
				redoList.RemoveAt(redoList.Count - 1);
				if (data.Operation == UndoOperation.Insert)
					position = Insert(data.Position, (string)data.Data);
				else if (data.Operation == UndoOperation.Delete)
				{
					Delete(data.Position, EndOf(data.Position, (string)data.Data));
					position = data.Position;
				}
				undoList.Add(data);
			}
			OnChanged();
			return true;
		}

		#endregion

		#region Highlighting

		/// <summary>
		/// Returns the style index of each character of a line, as the lexer finds them from the
		/// state the line above ends in, or null without a lexer.
		/// </summary>
		public virtual short[] GetColorData(int index)
		{
			if (lexer == null || index < 0 || index >= lines.Count)
				return null;
			int state = StartState(index);
			return ParseLine(index, ref state);
		}

		private int StartState(int index)
		{
			while (validStates < index)
			{
				int state = validStates == 0 ? lexer.DefaultState : lineStates[validStates - 1];
				ParseLine(validStates, ref state);
				if (lineStates.Count > validStates)
					lineStates[validStates] = state;
				else
					lineStates.Add(state);
				validStates++;
			}
			return index == 0 ? lexer.DefaultState : lineStates[index - 1];
		}

		private short[] ParseLine(int index, ref int state)
		{
			string line = lines[index];
			short[] data = new short[line.Length];
			int pos = 0;
			while (pos < line.Length)
			{
				int len = 0;
				int token = 0;
				short style = (short)lexer.ParseText(state, index, line, ref pos, ref len, ref token);
				len = Math.Max(1, Math.Min(len, line.Length - pos));
				for (int i = pos; i < pos + len; i++)
					data[i] = style;
				pos += len;
				state = lexer.State;
			}
			return data;
		}

		private void InvalidateStates(int line)
		{
			validStates = Math.Min(validStates, line);
		}

		#endregion

		#region Search

		/// <summary>
		/// Finds the text (or the expression) in the lines from a position forwards, or backwards
		/// with BackwardSearch; an occurrence does not span lines, and an empty one does not count.
		/// </summary>
		public virtual bool Find(string s, SearchOptions options, Regex expression, ref Point position, out int len, out Match match)
		{
			Regex regex = expression != null ? expression : CreateExpression(s, options);
			Point from = Clamp(position);
			bool backward = (options & SearchOptions.BackwardSearch) != 0;
			for (int i = from.Y; backward ? i >= 0 : i < lines.Count; i += backward ? -1 : 1)
			{
				string line = lines[i];
				Match found = null;
				for (Match m = regex.Match(line, backward || i != from.Y ? 0 : from.X); m.Success; m = m.NextMatch())
				{
					if (m.Length == 0)
						continue;
					if (backward && i == from.Y && m.Index + m.Length > from.X)
						break;
					found = m;
					if (!backward)
						break;
				}
				if (found != null)
				{
					position = new Point(found.Index, i);
					len = found.Length;
					match = found;
					return true;
				}
			}
			len = 0;
			match = null;
			return false;
		}

		/// <summary>
		/// Builds the expression a search looks for: the text itself, or as a regular expression
		/// with RegularExpressions; whole words only with WholeWordsOnly; case-insensitive unless
		/// CaseSensitive.
		/// </summary>
		internal static Regex CreateExpression(string text, SearchOptions options)
		{
			string pattern = (options & SearchOptions.RegularExpressions) != 0 ? text : Regex.Escape(text);
			if ((options & SearchOptions.WholeWordsOnly) != 0)
				pattern = @"(?<!\w)(?:" + pattern + @")(?!\w)";
			return new Regex(pattern, (options & SearchOptions.CaseSensitive) != 0 ? RegexOptions.None : RegexOptions.IgnoreCase);
		}

		#endregion
	}
}
