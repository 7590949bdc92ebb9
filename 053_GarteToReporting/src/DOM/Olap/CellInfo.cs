/*
 * Describes one table cell by its text, style, and row and column spans, plus a mutable mask of
 * four border flags. The two-argument constructor uses spans of 1 and 1, and both constructors
 * start with all borders set to true. IsValid needs both spans above zero.
 */
using Wrappers = GarteTo.Reporting.DOM.Wrappers;

namespace GarteTo.Reporting.DOM.Olap
{
	/// <summary>
	/// BorderMask is a class held in a struct, so copies of a CellInfo share one mask, and setting
	/// Top through one copy shows in the other. default(CellInfo) has a null mask and spans of 0,
	/// so IsValid is false.
	/// </summary>
	internal struct CellInfo
	{
		public CellInfo(string text, string style, int rowSpan, int colSpan)
		{
			this.text = text;
			this.style = style;
			this.rowSpan = rowSpan;
			this.colSpan = colSpan;
			borderMask = new CellBorderMask (true);
		}

		public CellInfo(string text, string style) : this(text, style, 1, 1)
		{ 
			
		}


		private string text;
		public string Text
		{
			get
			{
				return text;
			}
		}

		private string style;
		public string Style
		{
			get
			{
				return style;
			}
		}

		private int rowSpan;
		public int RowSpan
		{
			get
			{
				return rowSpan;
			}
		}

		private int colSpan;
		public int ColSpan
		{
			get
			{
				return colSpan;
			}
		}

		internal class CellBorderMask 
		{
			public bool Top
			{
				get
				{
					return top;
				}
				set
				{
					top = value;
				}
			}
			
			public bool Bottom
			{
				get
				{
					return bottom;
				}
				set
				{
					bottom = value;
				}
			}

			public bool Left
			{
				get
				{
					return left;
				}
				set
				{
					left = value;
				}
			}

			public bool Right
			{
				get
				{
					return right;
				}
				set
				{
					right = value;
				}
			}

			/// <summary>
			/// The parameter order is top, left, bottom, right, which differs from the order of the
			/// properties.
			/// </summary>
			public void SetValue(bool top, bool left, bool bottom, bool right)
			{
				this.top = top;
				this.left = left;
				this.bottom = bottom;
				this.right = right;
			}

			public CellBorderMask(bool defaultValue)
			{
				top = defaultValue;
				left = defaultValue;
				bottom = defaultValue;
				right = defaultValue;
			}

			private bool top;
			private bool bottom;
			private bool left;
			private bool right;
		}

		private CellBorderMask borderMask;
		public CellBorderMask BorderMask
		{
			get
			{
				return borderMask;
			}
			set
			{
				borderMask = value;
			}
		}

		public bool IsValid 
		{
			get
			{
				return colSpan > 0 && rowSpan > 0;
			}
		}
	}
}
