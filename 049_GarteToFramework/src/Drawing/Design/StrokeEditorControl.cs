using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// Edits a stroke in a property grid; a missing or empty stroke is edited as a new
	/// <see cref="SimpleStroke"/>.
	/// </summary>
	[ToolboxItem(false)]
	internal class StrokeEditorControl : UserControl
	{
		private Stroke stroke;
		private PropertyGrid grid;

		public StrokeEditorControl(Stroke stroke)
		{
			this.stroke = stroke is SimpleStroke ? (Stroke)stroke.Clone() : new SimpleStroke();
			grid = new PropertyGrid();
			grid.Dock = DockStyle.Fill;
			grid.ToolbarVisible = false;
			grid.HelpVisible = false;
			grid.SelectedObject = this.stroke;
			Controls.Add(grid);
			Size = new System.Drawing.Size(260, 200);
		}

		/// <summary>
		/// Gets the edited stroke.
		/// </summary>
		public Stroke Stroke
		{
			get { return stroke; }
		}
	}
}
