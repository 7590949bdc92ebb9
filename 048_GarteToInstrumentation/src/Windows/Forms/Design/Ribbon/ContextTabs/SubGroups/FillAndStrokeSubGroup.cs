using System;
using System.Globalization;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Model.Design;
using GarteTo.Instrumentation.Styles;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups
{
	/// <summary>
	/// Sets the fill and the line of the selected figure: from a style of the instrument, in the
	/// fill editor, or the line's colour and width.
	/// </summary>
	internal class FillAndStrokeSubGroup : SubGroup
	{
		private ToolStripComboBox style = new ToolStripComboBox();
		private ToolStripButton fill = new ToolStripButton();
		private ToolStripButton strokeColor = new ToolStripButton();
		private ToolStripComboBox strokeWidth = new ToolStripComboBox();

		public FillAndStrokeSubGroup(ContextTabManager contextManager)
			: base(contextManager)
		{
			style.DropDownStyle = ComboBoxStyle.DropDownList;
			style.Width = 90;
			style.SelectedIndexChanged += new EventHandler(style_SelectedIndexChanged);
			fill.Text = DesignerForm.GetString("Fill", "Fill...");
			fill.Click += new EventHandler(fill_Click);
			strokeColor.Text = DesignerForm.GetString("StrokeColor", "Line color...");
			strokeColor.Click += new EventHandler(strokeColor_Click);
			strokeWidth.Items.AddRange(new object[] { "0", "1", "2", "3", "5", "8" });
			strokeWidth.Width = 50;
			strokeWidth.TextChanged += new EventHandler(strokeWidth_TextChanged);
			Items.AddRange(new ToolStripItem[] {
				new ToolStripLabel(DesignerForm.GetString("Style", "Style")), style, fill, strokeColor,
				new ToolStripLabel(DesignerForm.GetString("StrokeWidth", "Line width")), strokeWidth });
		}

		/// <summary>
		/// The tabs with this sub-group are those of figures.
		/// </summary>
		private Shape Shape
		{
			get { return (Shape)ContextManager.Element; }
		}

		private StyleCollection Styles
		{
			get { return ((IStyleService)ContextManager.GetService(typeof(IStyleService))).Styles; }
		}

		protected override void OnUpdateValues()
		{
			// The list is rebuilt in the order of Styles, so an index in the box is also the index
			// into Styles. Clearing leaves no selection.
			style.Items.Clear();
			foreach (Style item in Styles)
				style.Items.Add(item.Name);
			// A figure without a line shows "0", the same value that removes the line.
			strokeWidth.Text = Shape.Stroke == null ? "0" : Shape.Stroke.Width.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The figure takes copies of the style's fill and line.
		/// </summary>
		private void style_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The updating flag skips changes made while the values are filled in. A cleared list
			// gives index -1.
			if (updating || style.SelectedIndex < 0)
				return;
			Style selected = Styles[style.SelectedIndex];
			// Copies are taken so that later edits to the figure leave the style unchanged.
			Shape.Fill = selected.Fill == null ? null : (Fill)selected.Fill.Clone();
			Shape.Stroke = selected.Stroke == null ? null : (Stroke)selected.Stroke.Clone();
			UpdateAll();
		}

		private void fill_Click(object sender, EventArgs e)
		{
			using (IFillEditorForm form = FrameworkFormFactory.Factory.CreateFillForm(Shape.Fill))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;
				Shape.Fill = form.Fill;
			}
			UpdateAll();
		}

		private void strokeColor_Click(object sender, EventArgs e)
		{
			SimpleStroke stroke = Shape.Stroke is SimpleStroke ? (SimpleStroke)Shape.Stroke.Clone() : new SimpleStroke(LineStyle.Solid, System.Drawing.Color.Black, 1);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = stroke.Color;
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				stroke.Color = dialog.Color;
			}
			Shape.Stroke = stroke;
			UpdateAll();
		}

		/// <summary>
		/// A width of 0 takes the line away.
		/// </summary>
		private void strokeWidth_TextChanged(object sender, EventArgs e)
		{
			double width;
			// Text is read in the invariant culture, so "1.5" is accepted, while "1,5" or a
			// negative width is ignored.
			if (updating || !double.TryParse(strokeWidth.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out width) || width < 0)
				return;
			if (width == 0)
				Shape.Stroke = new EmptyStroke();
			else
			{
				// Keeps the style and colour of an existing SimpleStroke and changes only its
				// width.
				SimpleStroke stroke = Shape.Stroke is SimpleStroke ? (SimpleStroke)Shape.Stroke.Clone() : new SimpleStroke(LineStyle.Solid, System.Drawing.Color.Black, 1);
				stroke.Width = width;
				Shape.Stroke = stroke;
			}
			UpdateAll();
		}
	}
}
