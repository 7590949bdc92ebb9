using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.VelneNo.Editor.Dialogs;
using GarteTo.Reporting.VelneNo.Editor.TextSource;
using GarteTo.Reporting.VelneNo.Syntax;
using GarteTo.Reporting.VelneNo.Syntax.Lexer;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// A text editor control: it shows the lines of its <see cref="Source"/> in a fixed-pitch
	/// font, highlighted by the source's <see cref="Lexer"/>, with a caret, a selection, the
	/// bookmarks in the gutter and scroll bars. It is edited with the keyboard (Ctrl+Z undo,
	/// Ctrl+Y redo, Ctrl+A, Ctrl+C, Ctrl+X, Ctrl+V; Ctrl+F and Ctrl+H show the search dialog
	/// when one is set, F3 and Shift+F3 repeat the search) and the mouse, and searched through
	/// <see cref="ISearch"/>.
	/// </summary>
	[ToolboxItem(true)]
	public class SyntaxEdit : Control, ISearch
	{
		private const string section = "GarteTo.Reporting.VelneNo.Editor.SyntaxEdit";

		private ITextSource source;
		private Selection selection;
		private bool scrollBarsShown = true;
		private VScrollBar vScrollBar = new VScrollBar();
		private HScrollBar hScrollBar = new HScrollBar();
		private Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();
		private DrawInfo drawInfo = new DrawInfo();
		private int charWidth = 8;
		private int lineHeight = 16;
		private int desiredColumn = -1;
		private bool selecting;

		private ISearchDialog searchDialog;
		private SearchOptions searchOptions = EditConsts.DefaultSearchOptions;
		private string searchText = string.Empty;
		private Regex searchExpression;
		private bool firstSearch = true;

		/// <summary>
		/// Initializes a new instance of the SyntaxEdit class with an empty text source.
		/// </summary>
		public SyntaxEdit()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			Cursor = Cursors.IBeam;
			vScrollBar.Dock = DockStyle.Right;
			vScrollBar.Cursor = Cursors.Default;
			vScrollBar.ValueChanged += new EventHandler(ScrollBarValueChanged);
			hScrollBar.Dock = DockStyle.Bottom;
			hScrollBar.Cursor = Cursors.Default;
			hScrollBar.ValueChanged += new EventHandler(ScrollBarValueChanged);
			Controls.Add(vScrollBar);
			Controls.Add(hScrollBar);
			selection = new Selection(this);
			Source = new TextSource.TextSource();
			Font = new Font("Courier New", 10f);
		}

		/// <summary>
		/// Initializes a new instance of the SyntaxEdit class in a container.
		/// </summary>
		public SyntaxEdit(IContainer container)
			: this()
		{
			container.Add(this);
		}

		#region Properties

		/// <summary>
		/// Gets or sets the text the editor shows; null gives it a new empty one.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITextSource Source
		{
			get { return source; }
			set
			{
				if (source != null)
					source.Changed -= new EventHandler(SourceChanged);
				source = value != null ? value : new TextSource.TextSource();
				source.Changed += new EventHandler(SourceChanged);
				SourceChanged(source, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the parser that highlights the text; null leaves it plain.
		/// </summary>
		[DefaultValue(null)]
		public Parser Lexer
		{
			get { return source.Lexer; }
			set { source.Lexer = value; }
		}

		/// <summary>
		/// Gets or sets the text, lines joined with CR LF.
		/// </summary>
		public override string Text
		{
			get { return source != null ? source.Text : base.Text; }
			set
			{
				if (source != null)
					source.Text = value;
				else
					base.Text = value;
			}
		}

		/// <summary>
		/// Gets the lines of the text.
		/// </summary>
		[Browsable(false)]
		public StringList Lines
		{
			get { return source.Lines; }
		}

		/// <summary>
		/// Gets or sets the caret (X: character, Y: line); setting it clears the selection and
		/// scrolls the caret into view.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point Position
		{
			get { return source.Position; }
			set
			{
				source.Position = value;
				selection.Clear();
				desiredColumn = -1;
				EnsureCaretVisible();
			}
		}

		/// <summary>
		/// Gets the selection.
		/// </summary>
		[Browsable(false)]
		public Selection Selection
		{
			get { return selection; }
		}

		private int TextLeft
		{
			get { return EditConsts.DefaultGutterWidth + 2; }
		}

		private int VisibleLines
		{
			get { return Math.Max(1, (ClientSize.Height - (scrollBarsShown ? hScrollBar.Height : 0)) / lineHeight); }
		}

		private int VisibleColumns
		{
			get { return Math.Max(1, (ClientSize.Width - (scrollBarsShown ? vScrollBar.Width : 0) - TextLeft) / charWidth); }
		}

		#endregion

		#region Layout and painting

		private void SourceChanged(object sender, EventArgs e)
		{
			selection.Clear();
			desiredColumn = -1;
			UpdateScrollBars();
			EnsureCaretVisible();
			OnTextChanged(EventArgs.Empty);
		}

		private void ScrollBarValueChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Measures the font's characters, which the editor takes to be all of one width.
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			foreach (Font font in fonts.Values)
				font.Dispose();
			fonts.Clear();
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
				charWidth = Math.Max(1, (int)Math.Round(g.MeasureString("MMMMMMMMMM", Font, PointF.Empty, StringFormat.GenericTypographic).Width / 10));
			lineHeight = Math.Max(1, Font.Height);
			UpdateScrollBars();
			base.OnFontChanged(e);
		}

		/// <summary>
		/// An editor too low for a line and the scroll bars, such as the one-line expression box
		/// of a tool bar, shows no scroll bars.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			scrollBarsShown = ClientSize.Height >= 3 * lineHeight;
			vScrollBar.Visible = scrollBarsShown;
			hScrollBar.Visible = scrollBarsShown;
			UpdateScrollBars();
			base.OnResize(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		private void UpdateScrollBars()
		{
			if (source == null)
				return;
			int longest = 0;
			for (int i = 0; i < source.Lines.Count; i++)
				longest = Math.Max(longest, DisplayColumn(source.Lines[i], source.Lines[i].Length));
			vScrollBar.LargeChange = VisibleLines;
			vScrollBar.Maximum = Math.Max(0, source.Lines.Count - 1);
			hScrollBar.LargeChange = VisibleColumns;
			hScrollBar.Maximum = longest + 1;
			Invalidate();
		}

		/// <summary>
		/// Scrolls so that the caret's line and column are in view.
		/// </summary>
		private void EnsureCaretVisible()
		{
			Point caret = source.Position;
			int top = vScrollBar.Value;
			if (caret.Y < top)
				top = caret.Y;
			else if (caret.Y >= top + VisibleLines)
				top = caret.Y - VisibleLines + 1;
			vScrollBar.Value = Math.Max(vScrollBar.Minimum, Math.Min(top, vScrollBar.Maximum));
			int column = DisplayColumn(source.Lines[caret.Y], caret.X);
			int left = hScrollBar.Value;
			if (column < left)
				left = column;
			else if (column >= left + VisibleColumns)
				left = column - VisibleColumns + 1;
			hScrollBar.Value = Math.Max(hScrollBar.Minimum, Math.Min(left, hScrollBar.Maximum));
			Invalidate();
		}

		/// <summary>
		/// Paints the gutter with the bookmarks, the visible lines fragment by fragment (a run of
		/// characters of one style, selected or not) and the caret.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int width = ClientSize.Width - vScrollBar.Width;
			int height = ClientSize.Height - hScrollBar.Height;
			using (SolidBrush back = new SolidBrush(BackColor))
				g.FillRectangle(back, 0, 0, width, height);
			using (SolidBrush gutter = new SolidBrush(EditConsts.DefaultGutterBackColor))
				g.FillRectangle(gutter, 0, 0, EditConsts.DefaultGutterWidth, height);
			int top = vScrollBar.Value;
			int last = Math.Min(source.Lines.Count, top + VisibleLines + 1);
			bool hasSelection = !selection.IsEmpty;
			Point end = selection.End;
			using (SolidBrush mark = new SolidBrush(EditConsts.DefaultLineBookmarksColor))
			{
				foreach (IBookMark bookMark in source.BookMarks)
					if (bookMark.Line >= top && bookMark.Line < last)
						g.FillEllipse(mark, 3, (bookMark.Line - top) * lineHeight + (lineHeight - 10) / 2, 10, 10);
			}
			g.SetClip(new Rectangle(TextLeft, 0, Math.Max(0, width - TextLeft), height));
			for (int i = top; i < last; i++)
			{
				int y = (i - top) * lineHeight;
				string line = source.Lines[i];
				short[] colors = source.GetColorData(i);
				int column = 0;
				int start = 0;
				while (start < line.Length)
				{
					short style = colors != null ? colors[start] : (short)-1;
					bool selected = hasSelection && selection.Contains(i, start);
					int stop = start + 1;
					while (stop < line.Length && (colors != null ? colors[stop] : (short)-1) == style
						&& (hasSelection && selection.Contains(i, stop)) == selected)
						stop++;
					drawInfo.Reset();
					drawInfo.Char = column;
					drawInfo.Text = Expand(line, start, stop, ref column);
					drawInfo.Selection = selected;
					drawInfo.Style = style;
					drawInfo.Line = i;
					DrawFragment(g, drawInfo, y);
					start = stop;
				}
				// A selected line break shows as a selected space after the line.
				if (hasSelection && selection.Contains(i, line.Length) && i < end.Y)
				{
					using (SolidBrush highlight = new SolidBrush(HighlightBackColor))
						g.FillRectangle(highlight, TextLeft + (column - hScrollBar.Value) * charWidth, y, charWidth, lineHeight);
				}
			}
			if (Focused)
			{
				Point caret = source.Position;
				int x = TextLeft + (DisplayColumn(source.Lines[caret.Y], caret.X) - hScrollBar.Value) * charWidth;
				using (SolidBrush brush = new SolidBrush(ForeColor))
					g.FillRectangle(brush, x, (caret.Y - top) * lineHeight, EditConsts.DefaultCaretWidth, lineHeight);
			}
			g.ResetClip();
			base.OnPaint(e);
		}

		private void DrawFragment(Graphics g, IDrawInfo info, int y)
		{
			int x = TextLeft + (info.Char - hScrollBar.Value) * charWidth;
			int width = info.Text.Length * charWidth;
			if (x + width < TextLeft || x > ClientSize.Width)
				return;
			LexStyle style = null;
			if (source.Lexer != null && info.Style >= 0 && info.Style < source.Lexer.Scheme.Styles.Count)
				style = source.Lexer.Scheme.Styles[info.Style];
			Color fore = style != null && !style.ForeColor.IsEmpty ? style.ForeColor : ForeColor;
			if (info.Selection)
			{
				using (SolidBrush highlight = new SolidBrush(HighlightBackColor))
					g.FillRectangle(highlight, x, y, width, lineHeight);
				fore = Focused ? EditConsts.DefaultHighlightForeColor : EditConsts.DefaultInactiveHighlightForeColor;
			}
			using (SolidBrush brush = new SolidBrush(fore))
				g.DrawString(info.Text, FontOf(style != null ? style.FontStyle : FontStyle.Regular), brush, x, y, StringFormat.GenericTypographic);
		}

		private Color HighlightBackColor
		{
			get { return Focused ? EditConsts.DefaultHighlightBackColor : EditConsts.DefaultInactiveHighlightBackColor; }
		}

		private Font FontOf(FontStyle style)
		{
			if (style == FontStyle.Regular)
				return Font;
			Font font;
			if (!fonts.TryGetValue(style, out font))
			{
				font = new Font(Font, style);
				fonts.Add(style, font);
			}
			return font;
		}

		/// <summary>
		/// Returns the characters from <paramref name="start"/> to <paramref name="stop"/> with
		/// their tabs expanded to spaces from <paramref name="column"/>, which it moves on.
		/// </summary>
		private static string Expand(string line, int start, int stop, ref int column)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (int i = start; i < stop; i++)
			{
				if (line[i] == '\t')
				{
					int next = (column / EditConsts.DefaultTabStop + 1) * EditConsts.DefaultTabStop;
					text.Append(' ', next - column);
					column = next;
				}
				else
				{
					text.Append(line[i]);
					column++;
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Returns the screen column of character <paramref name="index"/> of a line.
		/// </summary>
		private static int DisplayColumn(string line, int index)
		{
			int column = 0;
			Expand(line, 0, Math.Min(index, line.Length), ref column);
			return column;
		}

		/// <summary>
		/// Returns the character of a line nearest to a screen column.
		/// </summary>
		private static int CharAtColumn(string line, int column)
		{
			int current = 0;
			for (int i = 0; i < line.Length; i++)
			{
				int next = current;
				Expand(line, i, i + 1, ref next);
				if (column < (current + next + 1) / 2)
					return i;
				current = next;
			}
			return line.Length;
		}

		/// <summary>
		/// Returns the position of the character at a point of the control.
		/// </summary>
		private Point PositionAt(Point point)
		{
			int line = Math.Max(0, Math.Min(source.Lines.Count - 1, vScrollBar.Value + (int)Math.Floor((double)point.Y / lineHeight)));
			int column = hScrollBar.Value + (int)Math.Round((double)(point.X - TextLeft) / charWidth);
			return new Point(CharAtColumn(source.Lines[line], Math.Max(0, column)), line);
		}

		#endregion

		#region Keyboard and mouse

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Enter:
					return true;
				case Keys.Tab:
					return (keyData & (Keys.Control | Keys.Alt)) == 0;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			e.Handled = true;
			Point caret = source.Position;
			string line = source.Lines[caret.Y];
			switch (e.KeyCode)
			{
				case Keys.Left:
					if (!e.Shift && !selection.IsEmpty)
						MoveCaret(selection.Start, false);
					else if (caret.X > 0)
						MoveCaret(new Point(e.Control ? WordLeft(line, caret.X) : caret.X - 1, caret.Y), e.Shift);
					else if (caret.Y > 0)
						MoveCaret(new Point(source.Lines[caret.Y - 1].Length, caret.Y - 1), e.Shift);
					break;
				case Keys.Right:
					if (!e.Shift && !selection.IsEmpty)
						MoveCaret(selection.End, false);
					else if (caret.X < line.Length)
						MoveCaret(new Point(e.Control ? WordRight(line, caret.X) : caret.X + 1, caret.Y), e.Shift);
					else if (caret.Y < source.Lines.Count - 1)
						MoveCaret(new Point(0, caret.Y + 1), e.Shift);
					break;
				case Keys.Up:
					MoveLines(-1, e.Shift);
					break;
				case Keys.Down:
					MoveLines(1, e.Shift);
					break;
				case Keys.PageUp:
					MoveLines(-VisibleLines, e.Shift);
					break;
				case Keys.PageDown:
					MoveLines(VisibleLines, e.Shift);
					break;
				case Keys.Home:
					if (e.Control)
						MoveCaret(Point.Empty, e.Shift);
					else
					{
						int indent = line.Length - line.TrimStart().Length;
						MoveCaret(new Point(caret.X == indent ? 0 : indent, caret.Y), e.Shift);
					}
					break;
				case Keys.End:
					if (e.Control)
						MoveCaret(new Point(int.MaxValue, int.MaxValue), e.Shift);
					else
						MoveCaret(new Point(line.Length, caret.Y), e.Shift);
					break;
				case Keys.Back:
					if (!selection.IsEmpty)
						source.DeleteText(selection.Start, selection.End, UpdateReason.Other);
					else if (caret.X > 0)
						source.DeleteText(new Point(caret.X - 1, caret.Y), caret, UpdateReason.Delete);
					else if (caret.Y > 0)
						source.DeleteText(new Point(source.Lines[caret.Y - 1].Length, caret.Y - 1), caret, UpdateReason.Other);
					break;
				case Keys.Delete:
					if (e.Shift && !selection.IsEmpty)
						Cut();
					else if (!selection.IsEmpty)
						source.DeleteText(selection.Start, selection.End, UpdateReason.Other);
					else if (caret.X < line.Length)
						source.DeleteText(caret, new Point(caret.X + 1, caret.Y), UpdateReason.Delete);
					else if (caret.Y < source.Lines.Count - 1)
						source.DeleteText(caret, new Point(0, caret.Y + 1), UpdateReason.Other);
					break;
				case Keys.Enter:
					// A new line starts with the indent of the line it breaks.
					ReplaceSelection("\r\n" + line.Substring(0, Math.Min(caret.X, line.Length - line.TrimStart().Length)), UpdateReason.Other);
					break;
				case Keys.Insert:
					if (e.Control)
						Copy();
					else if (e.Shift)
						Paste();
					break;
				case Keys.F3:
					if (!(e.Shift ? FindPrevious() : FindNext()))
						ShowNotFound(Language.CurrentLanguage.GetString(section, "Search", "Search"));
					break;
				default:
					e.Handled = e.Control && OnControlKey(e.KeyCode);
					break;
			}
		}

		/// <summary>
		/// Handles Ctrl with a letter; returns whether the key meant something.
		/// </summary>
		private bool OnControlKey(Keys key)
		{
			switch (key)
			{
				case Keys.Z:
					source.Undo();
					return true;
				case Keys.Y:
					source.Redo();
					return true;
				case Keys.A:
					selection.Select(Point.Empty, new Point(int.MaxValue, int.MaxValue));
					EnsureCaretVisible();
					return true;
				case Keys.C:
					Copy();
					return true;
				case Keys.X:
					Cut();
					return true;
				case Keys.V:
					Paste();
					return true;
				case Keys.F:
					DisplaySearchDialog();
					return true;
				case Keys.H:
					DisplayReplaceDialog(FindForm());
					return true;
			}
			return false;
		}

		/// <summary>
		/// Types a character over the selection; typed characters in a row are undone together.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!e.Handled && (e.KeyChar >= ' ' || e.KeyChar == '\t'))
			{
				ReplaceSelection(e.KeyChar.ToString(), UpdateReason.Insert);
				e.Handled = true;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			Focus();
			Point position = PositionAt(e.Location);
			if (e.Clicks == 2)
			{
				string line = source.Lines[position.Y];
				selection.Select(new Point(WordStart(line, position.X), position.Y), new Point(WordEnd(line, position.X), position.Y));
				return;
			}
			MoveCaret(position, (ModifierKeys & Keys.Shift) != 0);
			selecting = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (selecting && e.Button == MouseButtons.Left)
				MoveCaret(PositionAt(e.Location), true);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			selecting = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			int top = vScrollBar.Value - e.Delta / EditConsts.WheelDelta * SystemInformation.MouseWheelScrollLines;
			vScrollBar.Value = Math.Max(vScrollBar.Minimum, Math.Min(top, Math.Max(vScrollBar.Minimum, vScrollBar.Maximum - vScrollBar.LargeChange + 1)));
			base.OnMouseWheel(e);
		}

		/// <summary>
		/// Moves the caret; with <paramref name="extend"/> the selection follows it, otherwise it
		/// is cleared.
		/// </summary>
		private void MoveCaret(Point position, bool extend)
		{
			source.Position = position;
			if (!extend)
				selection.Clear();
			desiredColumn = -1;
			EnsureCaretVisible();
		}

		/// <summary>
		/// Moves the caret up or down by lines, keeping to the screen column it had.
		/// </summary>
		private void MoveLines(int delta, bool extend)
		{
			Point caret = source.Position;
			if (desiredColumn < 0)
				desiredColumn = DisplayColumn(source.Lines[caret.Y], caret.X);
			int column = desiredColumn;
			int line = Math.Max(0, Math.Min(source.Lines.Count - 1, caret.Y + delta));
			MoveCaret(new Point(CharAtColumn(source.Lines[line], column), line), extend);
			desiredColumn = column;
		}

		private void ReplaceSelection(string text, UpdateReason reason)
		{
			if (selection.IsEmpty)
			{
				source.InsertText(text, reason);
				return;
			}
			source.BeginUpdate();
			try
			{
				source.DeleteText(selection.Start, selection.End, UpdateReason.Other);
				source.InsertText(text, reason);
			}
			finally
			{
				source.EndUpdate();
			}
		}

		private void Copy()
		{
			if (!selection.IsEmpty)
				Clipboard.SetText(selection.SelectedText);
		}

		private void Cut()
		{
			if (!selection.IsEmpty)
			{
				Copy();
				source.DeleteText(selection.Start, selection.End, UpdateReason.Other);
			}
		}

		private void Paste()
		{
			if (Clipboard.ContainsText())
				ReplaceSelection(Clipboard.GetText(), UpdateReason.Other);
		}

		private static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		private static int WordStart(string line, int x)
		{
			while (x > 0 && IsWordChar(line[x - 1]))
				x--;
			return x;
		}

		private static int WordEnd(string line, int x)
		{
			while (x < line.Length && IsWordChar(line[x]))
				x++;
			return x;
		}

		private static int WordLeft(string line, int x)
		{
			while (x > 0 && char.IsWhiteSpace(line[x - 1]))
				x--;
			return x > 0 && IsWordChar(line[x - 1]) ? WordStart(line, x) : Math.Max(0, x - 1);
		}

		private static int WordRight(string line, int x)
		{
			x = x < line.Length && IsWordChar(line[x]) ? WordEnd(line, x) : Math.Min(line.Length, x + 1);
			while (x < line.Length && char.IsWhiteSpace(line[x]))
				x++;
			return x;
		}

		#endregion

		#region Search

		/// <summary>
		/// Gets or sets the dialog that searches in this text; without one, Ctrl+F and Ctrl+H do
		/// nothing.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISearchDialog SearchDialog
		{
			get { return searchDialog; }
			set { searchDialog = value; }
		}

		/// <summary>
		/// Gets or sets the options of the last search.
		/// </summary>
		[Browsable(false)]
		public SearchOptions SearchOptions
		{
			get { return searchOptions; }
			set { searchOptions = value; }
		}

		/// <summary>
		/// Gets or sets whether a search is still to find its first occurrence: a search that finds
		/// nothing sets it, one that finds an occurrence clears it.
		/// </summary>
		[Browsable(false)]
		public bool FirstSearch
		{
			get { return firstSearch; }
			set { firstSearch = value; }
		}

		/// <summary>
		/// Shows the search dialog for this text.
		/// </summary>
		public virtual DialogResult DisplaySearchDialog()
		{
			return DisplaySearchDialog(FindForm());
		}

		/// <summary>
		/// Shows the search dialog for this text over <paramref name="owner"/>; returns None
		/// without a dialog.
		/// </summary>
		public virtual DialogResult DisplaySearchDialog(IWin32Window owner)
		{
			if (searchDialog == null)
				return DialogResult.None;
			return searchDialog.Execute(this, false, false, owner);
		}

		/// <summary>
		/// Shows the replace dialog for this text over <paramref name="owner"/>; returns None
		/// without a dialog.
		/// </summary>
		public virtual DialogResult DisplayReplaceDialog(IWin32Window owner)
		{
			if (searchDialog == null)
				return DialogResult.None;
			return searchDialog.Execute(this, false, true, owner);
		}

		/// <summary>
		/// Selects the next occurrence of the text (or of the expression) from the caret, or the
		/// previous one with BackwardSearch; with CycledSearch a search that reaches the end goes
		/// on from the other end. Remembers the text, options and expression.
		/// </summary>
		public bool Find(string text, SearchOptions options, Regex expression)
		{
			searchText = text;
			searchOptions = options;
			searchExpression = expression;
			return Find(options);
		}

		/// <summary>
		/// Repeats the last search forwards.
		/// </summary>
		public bool FindNext()
		{
			return Find(searchOptions & ~SearchOptions.BackwardSearch);
		}

		/// <summary>
		/// Repeats the last search backwards.
		/// </summary>
		public bool FindPrevious()
		{
			return Find(searchOptions | SearchOptions.BackwardSearch);
		}

		private bool Find(SearchOptions options)
		{
			if (searchExpression == null && string.IsNullOrEmpty(searchText))
				return false;
			bool backward = (options & SearchOptions.BackwardSearch) != 0;
			// The search goes on beyond the selected occurrence, forwards or backwards.
			Point position = backward ? selection.Start : selection.End;
			int len;
			Match match;
			bool found = source.Find(searchText, options, searchExpression, ref position, out len, out match);
			if (!found && (options & SearchOptions.CycledSearch) != 0)
			{
				position = backward ? new Point(int.MaxValue, int.MaxValue) : Point.Empty;
				found = source.Find(searchText, options, searchExpression, ref position, out len, out match);
			}
			firstSearch = !found;
			if (found)
			{
				selection.Select(position, new Point(position.X + len, position.Y));
				desiredColumn = -1;
				EnsureCaretVisible();
				if (searchDialog != null)
				{
					int top = (position.Y - vScrollBar.Value) * lineHeight;
					searchDialog.EnsureVisible(RectangleToScreen(new Rectangle(0, top, ClientSize.Width, lineHeight)));
				}
			}
			return found;
		}

		/// <summary>
		/// Tells whether the selection is an occurrence of the last search.
		/// </summary>
		public bool NeedReplaceCurrent(out Match match)
		{
			match = null;
			if (selection.IsEmpty || (searchExpression == null && string.IsNullOrEmpty(searchText)))
				return false;
			string selected = selection.SelectedText;
			Match m = (searchExpression != null ? searchExpression : TextSource.TextSource.CreateExpression(searchText, searchOptions)).Match(selected);
			if (m.Success && m.Index == 0 && m.Length == selected.Length)
				match = m;
			return match != null;
		}

		/// <summary>
		/// Replaces the selected occurrence; with RegularExpressions and a match, $1 and the like in
		/// the replacement stand for the match's groups.
		/// </summary>
		public bool ReplaceCurrent(string replaceWith, SearchOptions options, Match match)
		{
			if (selection.IsEmpty)
				return false;
			ReplaceSelection(Replacement(replaceWith, options, match), UpdateReason.Other);
			return true;
		}

		private static string Replacement(string replaceWith, SearchOptions options, Match match)
		{
			return match != null && (options & SearchOptions.RegularExpressions) != 0 ? match.Result(replaceWith) : replaceWith;
		}

		/// <summary>
		/// Replaces every occurrence in the text, in one undo step; with PromptOnReplace each is
		/// confirmed first, and Cancel stops.
		/// </summary>
		public bool ReplaceAll(string text, string replaceWith, SearchOptions options, Regex expression, out int count)
		{
			searchText = text;
			searchOptions = options;
			searchExpression = expression;
			count = 0;
			options &= ~SearchOptions.BackwardSearch;
			bool yesToAll = false;
			Point position = Point.Empty;
			int len;
			Match match;
			source.BeginUpdate();
			try
			{
				while (source.Find(text, options, expression, ref position, out len, out match))
				{
					Point end = new Point(position.X + len, position.Y);
					if ((options & SearchOptions.PromptOnReplace) != 0 && !yesToAll)
					{
						selection.Select(position, end);
						EnsureCaretVisible();
						Update();
						DialogResult answer = DoPromptOnReplace(match.Value, ref yesToAll);
						if (answer == DialogResult.Cancel)
							break;
						if (answer == DialogResult.No)
						{
							position = end;
							continue;
						}
					}
					source.DeleteText(position, end, UpdateReason.Other);
					source.InsertText(Replacement(replaceWith, options, match), UpdateReason.Other);
					position = source.Position;
					count++;
				}
			}
			finally
			{
				source.EndUpdate();
			}
			firstSearch = true;
			return count > 0;
		}

		/// <summary>
		/// Asks whether to replace an occurrence: Yes replaces it, No skips it, Cancel stops.
		/// </summary>
		protected virtual DialogResult DoPromptOnReplace(string text, ref bool yesToAll)
		{
			string caption = Language.CurrentLanguage.GetString(section, "Confirm", "Confirm");
			string message = Language.CurrentLanguage.GetString(section, "ConfirmReplaceText", "Replace this occurrence of \"{0}\"?");
			return FrameworkFormFactory.Factory.ShowMessage(this, string.Format(message, text), caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Puts a bookmark on every occurrence in the text and returns how many there are; with
		/// <paramref name="clearPrevious"/> the earlier bookmarks go first.
		/// </summary>
		public int MarkAll(string text, SearchOptions options, Regex expression, bool clearPrevious)
		{
			if (clearPrevious)
				source.BookMarks.Clear();
			int count = 0;
			Point position = Point.Empty;
			int len;
			Match match;
			while (source.Find(text, options & ~SearchOptions.BackwardSearch, expression, ref position, out len, out match))
			{
				source.BookMarks.Add(new BookMark(position.Y, position.X, source.BookMarks.Count));
				position.X += len;
				count++;
			}
			Invalidate();
			return count;
		}

		/// <summary>
		/// Returns the word at the caret, or an empty string.
		/// </summary>
		public string GetTextToSearchAtCursor()
		{
			Point caret = source.Position;
			string line = source.Lines[caret.Y];
			int start = WordStart(line, caret.X);
			return line.Substring(start, WordEnd(line, caret.X) - start);
		}

		/// <summary>
		/// Tells whether text is selected, and gives it.
		/// </summary>
		public bool CanSearchSelection(out string selectedText)
		{
			selectedText = selection.SelectedText;
			return !selection.IsEmpty;
		}

		/// <summary>
		/// Tells the user the text was not found, unless the last search was silent.
		/// </summary>
		public void ShowNotFound(string caption)
		{
			if ((searchOptions & SearchOptions.SilentSearch) == 0)
				FrameworkFormFactory.Factory.ShowMessage(this, Language.CurrentLanguage.GetString(section, "NotFound", "The specified text was not found."),
					caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (searchDialog != null)
					searchDialog.DoneSearch(this);
				source.Changed -= new EventHandler(SourceChanged);
				foreach (Font font in fonts.Values)
					font.Dispose();
				fonts.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
