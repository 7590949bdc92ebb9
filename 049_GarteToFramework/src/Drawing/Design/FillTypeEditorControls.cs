using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Framework.Drawing.Design
{
	/// <summary>
	/// The editor of one fill type in the <see cref="FillEditorControl"/>: the properties of the
	/// fill in a property grid. It keeps its own copy of the fill and raises ValueChanged with a
	/// new copy after each edit.
	/// </summary>
	[ToolboxItem(false)]
	internal abstract class FillTypeEditorControl : UserControl, IFillEditorControl
	{
		private Fill fill;
		private PropertyGrid grid;

		protected FillTypeEditorControl(IContainer container, Fill defaultFill)
		{
			if (container != null)
				container.Add(this);
			fill = defaultFill;
			grid = new PropertyGrid();
			grid.Dock = DockStyle.Fill;
			grid.ToolbarVisible = false;
			grid.HelpVisible = false;
			grid.PropertyValueChanged += new PropertyValueChangedEventHandler(GridPropertyValueChanged);
			Controls.Add(grid);
			grid.SelectedObject = fill;
			// The editor sits in an auto-sized cell of the fill editor, which takes this size.
			MinimumSize = new System.Drawing.Size(300, 250);
		}

		public event FillChangedEventHandler ValueChanged;

		/// <summary>
		/// The auto-sized panel that hosts a docked editor does not grow to it on every
		/// runtime, so the panel is given the editor's minimum size.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (Parent != null)
				Parent.MinimumSize = MinimumSize;
		}

		public Fill GetFill()
		{
			return (Fill)fill.Clone();
		}

		public void SetFill(Fill fill)
		{
			// A fill of another type belongs to another editor and leaves this one unchanged.
			if (fill == null || fill.GetType() != this.fill.GetType())
				return;
			this.fill = (Fill)fill.Clone();
			grid.SelectedObject = this.fill;
		}

		private void GridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, new FillChangedEventArgs(GetFill()));
		}
	}

	internal class EmptyFillEditorControl : FillTypeEditorControl
	{
		public EmptyFillEditorControl(IContainer container) : base(container, new EmptyFill())
		{
		}
	}

	internal class SolidFillEditorControl : FillTypeEditorControl
	{
		public SolidFillEditorControl(IContainer container) : base(container, new SolidFill())
		{
		}
	}

	internal class LinearGradientEditorControl : FillTypeEditorControl
	{
		public LinearGradientEditorControl(IContainer container) : base(container, new LinearGradientFill())
		{
		}
	}

	internal class MultiGradientEditorControl : FillTypeEditorControl
	{
		public MultiGradientEditorControl(IContainer container) : base(container, new MultiGradientFill())
		{
		}
	}

	internal class SphericalFillEditorControl : FillTypeEditorControl
	{
		public SphericalFillEditorControl(IContainer container) : base(container, new SphericalFill())
		{
		}
	}

	internal class HatchFillEditorControl : FillTypeEditorControl
	{
		public HatchFillEditorControl(IContainer container) : base(container, new HatchFill())
		{
		}
	}

	internal class ConicalFillEditorControl : FillTypeEditorControl
	{
		public ConicalFillEditorControl(IContainer container) : base(container, new ConicalFill())
		{
		}
	}
}
