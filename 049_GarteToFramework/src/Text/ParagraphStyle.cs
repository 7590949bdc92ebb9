using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Text
{
	/// <summary>
	/// Provides text paragraph attributes, such as text alignment.
	/// </summary>
	[ExcludeDocumentation]
	public struct ParagraphStyle
	{
		ParagraphAlignment alignment;
		ParagraphBreakType breakType;
		float topIndent;
		float bottomIndent;
		float leftIndent;
		float rightIndent;
		float firstIndent;
		/// <summary>
		/// Extra vertical space between one line's descent and the next line's ascent.
		/// </summary>
		float lineSpacing;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParagraphStyle"/> class with the specified paragraph attributes
		/// and default break type <see cref="ParagraphBreakType.None"/>.
		/// </summary>
		/// <param name="alignment">One of the <strong>ParagraphAlignment</strong> values.</param>
		/// <param name="leftIndent">Left paragraph indent.</param>
		/// <param name="topIndent">Top paragraph indent.</param>
		/// <param name="rightIndent">Right paragraph indent.</param>
		/// <param name="bottomIndent">Bottom paragraph indent.</param>
		/// <param name="firstIndent">Indentation of first line.</param>
		/// <param name="lineSpacing">Line spacing.</param>
		public ParagraphStyle(ParagraphAlignment alignment, float leftIndent, float topIndent, float rightIndent, float bottomIndent, float firstIndent, float lineSpacing)
			: this(alignment, leftIndent, topIndent, rightIndent, bottomIndent, firstIndent, lineSpacing, ParagraphBreakType.None)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ParagraphStyle"/> class with the specified paragraph attributes.
		/// </summary>
		/// <param name="alignment">One of the <strong>ParagraphAlignment</strong> values.</param>
		/// <param name="leftIndent">Left paragraph indent.</param>
		/// <param name="topIndent">Top paragraph indent.</param>
		/// <param name="rightIndent">Right paragraph indent.</param>
		/// <param name="bottomIndent">Bottom paragraph indent.</param>
		/// <param name="firstIndent">Indentation of first line.</param>
		/// <param name="lineSpacing">Line spacing.</param>
		/// <param name="breakType">One of the <see cref="ParagraphBreakType"/> values.</param>
		public ParagraphStyle(ParagraphAlignment alignment, float leftIndent, float topIndent, float rightIndent, float bottomIndent, float firstIndent, float lineSpacing, ParagraphBreakType breakType)
		{
			this.alignment = alignment;
			this.breakType = breakType;
			this.leftIndent = leftIndent;
			this.topIndent = topIndent;
			this.rightIndent = rightIndent;
			this.bottomIndent = bottomIndent;
			this.firstIndent = firstIndent;
			this.lineSpacing = lineSpacing;
		}

		/// <overloads/>
		/// <summary>
		/// Initializes a new instance of the <see cref="ParagraphStyle"/> class with the specified alignment.
		/// </summary>
		/// <param name="alignment">One of the <strong>ParagraphAlignment</strong> values.</param>
		public ParagraphStyle(ParagraphAlignment alignment)
			: this(alignment, ParagraphBreakType.None)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ParagraphStyle"/> class with the specified alignment and break type.
		/// </summary>
		/// <param name="alignment">One of the <strong>ParagraphAlignment</strong> values.</param>
		/// <param name="breakType">One of the <see cref="ParagraphBreakType"/> values.</param>
		public ParagraphStyle(ParagraphAlignment alignment, ParagraphBreakType breakType)
			: this(alignment, 0, 0, 0, 0, 0, 0, breakType)
		{
		}

		/// <summary>
		/// Gets paragraph alignment.
		/// </summary>
		public ParagraphAlignment Alignment
		{
			get { return alignment; }
		}

		/// <summary>
		/// Gets paragraph break type.
		/// </summary>
		public ParagraphBreakType BreakType
		{
			// Paragraph uses the Bottom flag to justify the last line and to keep a trailing
			// AlwaysBreak fragment.
			get { return breakType; }
		}

		/// <summary>
		/// Gets indentation of the top paragraph.
		/// </summary>
		public float TopIndent
		{
			get { return topIndent; }
		}

		/// <summary>
		/// Gets indentation of the bottom paragraph.
		/// </summary>
		public float BottomIndent
		{
			get { return bottomIndent; }
		}

		/// <summary>
		/// Gets indentation of the left paragraph.
		/// </summary>
		public float LeftIndent
		{
			get { return leftIndent; }
		}

		/// <summary>
		/// Gets indentation of the right paragraph.
		/// </summary>
		public float RightIndent
		{
			get { return rightIndent; }
		}

		/// <summary>
		/// Gets the indentation of the first line.
		/// </summary>
		public float FirstIndent
		{
			get { return firstIndent; }
		}

		/// <summary>
		/// Gets the line spacing.
		/// </summary>
		public float LineSpasing
		{
			get { return lineSpacing; }
		}
	}
}
