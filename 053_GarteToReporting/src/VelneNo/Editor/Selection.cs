using System.Drawing;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// The selected text of a <see cref="SyntaxEdit"/>: from an anchor to the caret, either way
	/// round.
	/// </summary>
	public class Selection
	{
		private SyntaxEdit owner;
		private Point anchor;

		internal Selection(SyntaxEdit owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets whether nothing is selected.
		/// </summary>
		public bool IsEmpty
		{
			get { return anchor == owner.Source.Position; }
		}

		/// <summary>
		/// Gets the selected text, lines joined with CR LF.
		/// </summary>
		public string SelectedText
		{
			get { return IsEmpty ? string.Empty : owner.Source.GetText(anchor, owner.Source.Position); }
		}

		/// <summary>
		/// Selects nothing; the caret stays.
		/// </summary>
		public void Clear()
		{
			anchor = owner.Source.Position;
			owner.Invalidate();
		}

		/// <summary>
		/// Gets where the selection starts, whichever end the caret is at.
		/// </summary>
		internal Point Start
		{
			get { return Before(anchor, owner.Source.Position) ? anchor : owner.Source.Position; }
		}

		/// <summary>
		/// Gets where the selection ends.
		/// </summary>
		internal Point End
		{
			get { return Before(anchor, owner.Source.Position) ? owner.Source.Position : anchor; }
		}

		/// <summary>
		/// Selects from <paramref name="start"/> and puts the caret at <paramref name="end"/>.
		/// </summary>
		internal void Select(Point start, Point end)
		{
			owner.Source.Position = start;
			anchor = owner.Source.Position;
			owner.Source.Position = end;
			owner.Invalidate();
		}

		/// <summary>
		/// Tells whether a character lies in the selection.
		/// </summary>
		internal bool Contains(int line, int ch)
		{
			Point point = new Point(ch, line);
			return !Before(point, Start) && Before(point, End);
		}

		internal static bool Before(Point a, Point b)
		{
			return a.Y < b.Y || (a.Y == b.Y && a.X < b.X);
		}
	}
}
