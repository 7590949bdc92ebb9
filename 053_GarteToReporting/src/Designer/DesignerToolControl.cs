using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Base of the designer's tool windows (property grid, data sources, document tree, error
	/// list): a control that, once given its designer, is one of the designer's tools and is
	/// told of every change of the document, the selection and the view.
	/// </summary>
	[ToolboxItem(false)]
	public class DesignerToolControl : UserControl, IDesignerTool
	{
		private ReportDesigner designer;
		private string caption = string.Empty;

		/// <summary>
		/// Gets or sets the designer the tool works with; the tool moves from the old designer's
		/// tools to the new one's.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ReportDesigner Designer
		{
			get { return designer; }
			set
			{
				if (designer == value)
					return;
				if (designer != null)
					designer.Tools.Remove(this);
				designer = value;
				if (designer != null && !DesignMode)
					designer.Tools.Add(this);
			}
		}

		/// <summary>
		/// Gets or sets the title a host shows for the tool.
		/// </summary>
		[DefaultValue("")]
		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

		/// <summary>
		/// Refreshes the tool after a change in the designer.
		/// </summary>
		public virtual void UpdateTool(DesignerToolArgs args)
		{
		}

		/// <summary>
		/// Records the edits made in a property grid for undo, where the grid's tab does not:
		/// Mono's grid keeps its own properties tab beside the designer's
		/// (<see cref="DOM.Design.ReportPropertyTab"/>), and gives the new value as the old one,
		/// so the value of the property chosen in the grid is kept until it is changed.
		/// </summary>
		protected void TrackPropertyEdits(PropertyGrid grid)
		{
			Dictionary<object, object> oldValues = new Dictionary<object, object>();
			grid.SelectedGridItemChanged += delegate(object sender, SelectedGridItemChangedEventArgs e)
			{
				oldValues.Clear();
				PropertyDescriptor property = e.NewSelection != null ? e.NewSelection.PropertyDescriptor : null;
				if (property != null)
					foreach (object component in grid.SelectedObjects)
						oldValues[component] = property.GetValue(component);
			};
			grid.PropertyValueChanged += delegate(object sender, PropertyValueChangedEventArgs e)
			{
				PropertyDescriptor property = e.ChangedItem.PropertyDescriptor;
				if (designer == null || property == null || property is DOM.Design.LocalizablePropertyDescriptor ||
					e.ChangedItem.Parent == null || e.ChangedItem.Parent.GridItemType == GridItemType.Property)
					return;
				foreach (object component in grid.SelectedObjects)
				{
					object oldValue;
					if (!oldValues.TryGetValue(component, out oldValue))
						continue;
					object newValue = property.GetValue(component);
					((IReportDesignerService)designer).ObjectPropertyChanged(component, property.Name, oldValue, newValue);
					oldValues[component] = property.GetValue(component);
				}
			};
		}

		/// <summary>
		/// Shows a status text; tools without a status area ignore it.
		/// </summary>
		public virtual void SetStatusText(string text)
		{
		}
	}
}
