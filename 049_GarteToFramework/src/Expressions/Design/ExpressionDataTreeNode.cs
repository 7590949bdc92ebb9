using System;
using System.Collections;

namespace GarteTo.Framework.Expressions.Design
{
	/// <summary>
	/// An entry of the expression editor's trees: the text shown, the value passed to the data
	/// service, and the text inserted into the expression with the caret position after it.
	/// </summary>
	[ExcludeDocumentation]
	public class ExpressionDataTreeNode
	{
		private string text;
		private string value;
		private string editorValue;
		private int cursorePosition;
		private bool selectable = true;
		private ExpressionDataTreeNodeCollection nodes = new ExpressionDataTreeNodeCollection();

		/// <summary>
		/// Initializes a node that shows and inserts the text, with the caret after it.
		/// </summary>
		public ExpressionDataTreeNode(string editorValue)
			: this(editorValue, editorValue.Length)
		{
		}

		/// <summary>
		/// Initializes a node that shows and inserts the same text.
		/// </summary>
		/// <param name="editorValue">The text inserted into the expression.</param>
		/// <param name="cursorePosition">The caret position within the inserted text.</param>
		public ExpressionDataTreeNode(string editorValue, int cursorePosition)
			: this(editorValue, editorValue, cursorePosition)
		{
		}

		/// <summary>
		/// Initializes a node that shows <paramref name="text"/> and inserts <paramref name="editorValue"/>.
		/// </summary>
		public ExpressionDataTreeNode(string text, string editorValue, int cursorePosition)
			: this(text, text, editorValue, cursorePosition)
		{
		}

		/// <summary>
		/// Initializes a node whose <paramref name="value"/> names it to the data service.
		/// </summary>
		public ExpressionDataTreeNode(string text, string value, string editorValue, int cursorePosition)
		{
			this.text = text;
			this.value = value;
			this.editorValue = editorValue;
			this.cursorePosition = cursorePosition;
		}

		/// <summary>
		/// Gets the text shown in the tree.
		/// </summary>
		public string Text
		{
			get { return text; }
		}

		/// <summary>
		/// Gets the name the data service knows the entry by.
		/// </summary>
		public string Value
		{
			get { return value; }
		}

		/// <summary>
		/// Gets the text inserted into the expression.
		/// </summary>
		public string EditorValue
		{
			get { return editorValue; }
		}

		/// <summary>
		/// Gets the caret position within the inserted text.
		/// </summary>
		public int CursorePosition
		{
			get { return cursorePosition; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the entry can be inserted.
		/// </summary>
		public bool Selectable
		{
			get { return selectable; }
			set { selectable = value; }
		}

		/// <summary>
		/// Gets the child entries.
		/// </summary>
		public ExpressionDataTreeNodeCollection Nodes
		{
			get { return nodes; }
		}
	}

	/// <summary>
	/// A list of <see cref="ExpressionDataTreeNode"/> entries.
	/// </summary>
	[ExcludeDocumentation]
	public class ExpressionDataTreeNodeCollection : CollectionBase
	{
		/// <summary>
		/// Gets the entry at the index.
		/// </summary>
		public ExpressionDataTreeNode this[int index]
		{
			get { return (ExpressionDataTreeNode)List[index]; }
		}

		/// <summary>
		/// Adds an entry.
		/// </summary>
		public int Add(ExpressionDataTreeNode node)
		{
			return List.Add(node);
		}

		/// <exclude/>
		protected override void OnValidate(object value)
		{
			if (!(value is ExpressionDataTreeNode))
				throw ExceptionBuilder.InvalidTypeObjectPlaceInCollection(typeof(ExpressionDataTreeNode));
		}
	}
}
