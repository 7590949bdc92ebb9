using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using GarteTo.Charts.Windows.Forms.Design;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Renderers.Gdi;

namespace GarteTo.Charts
{
	/// <summary>
	/// Shows a chart over a tool bar, sized to its <see cref="ChartRectangle"/>. As the chart's data
	/// context it offers the lists among the components of its container.
	/// </summary>
	[Designer(typeof(ChartDesigner))]
	public class ChartViewer : Control, IDataContext
	{
		private Chart chart;
		private ToolStrip toolBar = new ToolStrip();

		public ChartViewer()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			toolBar.Dock = DockStyle.Bottom;
			Controls.Add(toolBar);
		}

		/// <summary>
		/// Gets or sets the chart shown.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Chart Chart
		{
			get
			{
				if (chart == null)
					Chart = new Chart();
				return chart;
			}
			set
			{
				chart = value;
				if (chart != null)
					chart.DataContext = this;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the chart as written by <see cref="XSerializationManager"/>; empty when
		/// there is no chart.
		/// </summary>
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ChartStream
		{
			get
			{
				if (chart == null)
					return string.Empty;
				StringWriter writer = new StringWriter();
				XSerializationManager.Write(chart, writer);
				return writer.ToString();
			}
			set
			{
				if (value == null || value.Length == 0)
					Chart = null;
				else
					Chart = (Chart)XSerializationManager.Read(new StringReader(value));
			}
		}

		/// <summary>
		/// Gets the area the chart is drawn in: the client area above the tool bar.
		/// </summary>
		[Browsable(false)]
		public System.Drawing.Rectangle ChartRectangle
		{
			get
			{
				System.Drawing.Rectangle rectangle = ClientRectangle;
				if (toolBar.Visible)
					rectangle.Height -= toolBar.Height;
				return rectangle;
			}
		}

		/// <summary>
		/// Gets the tool bar at the bottom of the viewer.
		/// </summary>
		[Browsable(false)]
		public ToolStrip ToolBar
		{
			get { return toolBar; }
		}

		/// <summary>
		/// Fits the chart to the chart area and draws it there.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			System.Drawing.Rectangle area = ChartRectangle;
			if (area.Width <= 0 || area.Height <= 0)
				return;
			Chart.Size = new Vector(area.Width, area.Height).ConvertUnits(Unit.Pixel, Unit.InternalUnit);
			Chart.Recalculate();
			GdiRenderer.Paint(Chart, e.Graphics, area);
		}

		#region IDataContext Members

		/// <summary>
		/// Returns the list or list source of that name among the components of the container.
		/// </summary>
		public object GetDataList(string name)
		{
			if (Site == null || Site.Container == null)
				return null;
			object component = Site.Container.Components[name];
			return component is IList || component is IListSource ? component : null;
		}

		/// <summary>
		/// Returns the names of the lists and list sources among the components of the container.
		/// </summary>
		public string[] GetDataListNames()
		{
			ArrayList names = new ArrayList();
			if (Site != null && Site.Container != null)
			{
				foreach (IComponent component in Site.Container.Components)
				{
					if ((component is IList || component is IListSource) && component.Site != null)
						names.Add(component.Site.Name);
				}
			}
			return (string[])names.ToArray(typeof(string));
		}

		#endregion
	}
}
