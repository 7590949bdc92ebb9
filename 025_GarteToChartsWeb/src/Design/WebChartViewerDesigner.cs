/*
 * Gives the web chart viewer its Visual Studio design-time behaviour. The smart-tag lists are
 * extended with a command that opens a modal chart designer form. The viewer's current chart is
 * serialized and then read back as a working copy; a blank named chart is used when nothing is
 * stored yet. Design-time sample data is attached. If the user accepts, the edited chart is
 * serialized into the ChartData property and the change is reported so the designer host records
 * it.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using System.Web.UI.Design.WebControls;

using SWF = System.Windows.Forms;
using GarteTo.Instrumentation.Windows.Forms.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Instrumentation.Model;

using GarteTo.Framework;

namespace GarteTo.Charts.Web.Design
{
	[ExcludeDocumentation]
	public class WebChartViewerDesigner : DataBoundControlDesigner
	{
		/// <summary>
		/// Builds a new collection on each read, keeping the base lists and adding this control's
		/// own list.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				actionLists.AddRange(base.ActionLists);
				actionLists.Add(new WebChartViewerActionList(this));
				return actionLists;
			}
		}

		void RunDesigner(object sender, EventArgs e)
		{
			ExecuteDesigner();
		}

		/// <summary>
		/// Factory hook that lets derived designers open a different designer form.
		/// </summary>
		protected virtual DesignerForm CreateDesignerForm()
		{
			return Chart.CreateChartDesignerForm();
		}

		public void ExecuteDesigner()
		{
			using (DesignerForm designerForm = CreateDesignerForm())
			{
				designerForm.WindowState = FormWindowState.Maximized;

				WebChartViewer chartViewer = Component as WebChartViewer;
				Chart chart = null;
				// The stored chart is serialized so the form edits a copy; this text also serves
				// as the old value in the change notification.
				string designedChartData = chartViewer.SerializeChart();

				try
				{
					if (designedChartData.Length > 0)
						chart = XSerializationManager.Read(new StringReader(designedChartData)) as Chart;
					else
					{
						chart = new Chart();
						chart.Name = "Chart";
					}
				}
				catch (Exception ex)
				{
					// A stored chart that cannot be read is reported, and the dialog is not
					// opened.
					MessageBox.Show(ex.Message);
					return;
				}

				if (DesignerView != null)
				{
					bool res;
					// Requests at least three rows of design-time data, so the chart has something
					// to show while it is designed.
					chart.DataContext = new AspDataContext(DesignerView.GetDesignTimeData(3, out res));
				}
				
				designerForm.Instrument = chart;
				designerForm.DataContext = chart.DataContext;
				// Changes are kept only when the dialog closes with OK; any other result leaves
				// ChartData as it was.
				if (designerForm.ShowDialog() == DialogResult.OK)
				{
					StringWriter stringWriter = new StringWriter();
					XSerializationManager.Write(designerForm.Instrument, stringWriter);
					chartViewer.ChartData = stringWriter.GetStringBuilder().ToString();

					PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(chartViewer);
					PropertyDescriptor propDescriptor = properties.Find("ChartData", false);

					// Telling the host that ChartData changed makes it persist the new value into
					// the page markup.
					RaiseComponentChanged(propDescriptor, designedChartData, chartViewer.ChartData);
				}
			}
		}
	}
}
