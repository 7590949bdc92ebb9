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
		/// Shows a status text; tools without a status area ignore it.
		/// </summary>
		public virtual void SetStatusText(string text)
		{
		}
	}
}
