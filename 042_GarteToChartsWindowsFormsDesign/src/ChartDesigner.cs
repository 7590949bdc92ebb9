using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Instrumentation.Windows.Forms.Design;
using GarteTo.Instrumentation.Windows.Forms;
using GarteTo.Instrumentation.Model;
using GarteTo.Framework.Windows;
using GarteTo.Framework.Model;
using GarteTo.Framework.Serialization;
using System.IO;

namespace GarteTo.Charts.Windows.Forms.Design
{
	/// <summary>
	/// Provides design-time support for the chart component in a designer host.
	/// </summary>
	class ChartDesigner : ControlDesigner
	{
		public ChartDesigner()
		{
		}
  
		/// <summary>
		/// Gets the set of designer verbs.
		/// </summary>
		/// <value>Available designer verbs.</value>
		public override DesignerVerbCollection Verbs
		{
			get 
			{ 
				DesignerVerb[] verbs = new DesignerVerb[1];
				verbs[0] = new DesignerVerb("Run Designer", new EventHandler(RunDesigner));
				return new DesignerVerbCollection(verbs);
			}
		}

		/// <summary>
		/// Runs the chart designer as the default action.
		/// </summary>
		public override void DoDefaultAction()
		{
			ExecuteDesigner();
		}

		//run designer on menu activation
		void RunDesigner(object sender, EventArgs e)
		{
			ExecuteDesigner();
		}
		
		private void ExecuteDesigner()
		{
            // The form is disposed when this block exits, so the edited instrument must be read
            // from it before then; the maximized window gives the editor the full screen.
            using (DesignerForm designerForm = Chart.CreateChartDesignerForm())
            {
                designerForm.WindowState = FormWindowState.Maximized;

                ChartViewer chartViewer = Component as ChartViewer;
                Instrument chart = null;

                //load instrument chart from last saved state
                string chartStream = chartViewer.ChartStream;
                // An empty stream means nothing was saved yet, so a fresh chart named "Chart" is
                // created instead of deserializing.
                if (chartStream.Length > 0)
                    chart = (Instrument)XSerializationManager.Read(new StringReader(chartStream));
                else
                {
                    chart = new Chart();
                    chart.Name = "Chart";
                }

                //set main members
                designerForm.DataContext = chartViewer;
                designerForm.Instrument = chart;
                // The editor works at the viewer's current chart area size so the layout matches
                // what the control shows.
                designerForm.WidgetSize = chartViewer.ChartRectangle.Size;
                chart.DataContext = chartViewer;

                //if OK was pressed, apply the edited chart
                if (designerForm.ShowDialog() == DialogResult.OK)
                {
                    // If the returned instrument is not a Chart, the cast yields null and the
                    // viewer's chart is cleared.
                    chartViewer.Chart = designerForm.Instrument as Chart;


                    //notify the designer host that the Chart property has changed
                    PropertyDescriptorCollection descriptors =
                        TypeDescriptor.GetProperties(chartViewer);
                    PropertyDescriptor chartProperty = descriptors.Find("Chart", false);
                    // Without this notification the host would not mark the form as modified and
                    // the new chart would not be serialized; old and new values are the same
                    // object here.
                    RaiseComponentChanged(chartProperty, chartViewer.Chart, chartViewer.Chart);
                }
            }
		}

		protected override void OnPaintAdornments(PaintEventArgs e)
		{
			base.OnPaintAdornments (e);

			GarteTo.Charts.ChartViewer chartViewer = Component as GarteTo.Charts.ChartViewer;
			if (chartViewer != null)
			{
				using (StringFormat fm = new StringFormat())
				{
					fm.LineAlignment = StringAlignment.Far;
					fm.Alignment = StringAlignment.Far;

					// Anchored bottom-right, the hint sits just above the toolbar so the toolbar
					// does not cover it.
					using (Font fnt = new Font("Times", 8.0f))  
					{
						e.Graphics.DrawString("Double click to run designer.", fnt, 
							Brushes.Blue, 
							chartViewer.DisplayRectangle.Right,
							(chartViewer.DisplayRectangle.Bottom  - chartViewer.ToolBar.Height), 							
							fm);
					}
				}
			}
		}		
	}
}
