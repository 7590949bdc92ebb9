namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// A mark on a place of the text; the text source moves it with the lines it marks.
	/// </summary>
	public class BookMark : IBookMark
	{
		private int line;
		private int pos;
		private int index;

		/// <summary>
		/// Initializes a new instance of the BookMark class at a line and character, with a number.
		/// </summary>
		public BookMark(int line, int pos, int index)
		{
			this.line = line;
			this.pos = pos;
			this.index = index;
		}

		/// <summary>
		/// Copies the line, character and number of another mark.
		/// </summary>
		public virtual void Assign(IBookMark source)
		{
			Line = source.Line;
			Pos = source.Pos;
			Index = source.Index;
		}

		/// <summary>
		/// Gets or sets the line of the mark.
		/// </summary>
		public virtual int Line
		{
			get { return line; }
			set { line = value; }
		}

		/// <summary>
		/// Gets or sets the character of the mark in its line.
		/// </summary>
		public virtual int Pos
		{
			get { return pos; }
			set { pos = value; }
		}

		/// <summary>
		/// Gets or sets the number of the mark.
		/// </summary>
		public virtual int Index
		{
			get { return index; }
			set { index = value; }
		}
	}
}
