/*
 * Runs the table wizard and inserts the resulting data band into the report. The constructor adds
 * the action to the designer's tools, UpdateTool re-evaluates Enabled, and Execute shows
 * AddTableWizardForm, builds a band with the builder chosen by layout type, places it below
 * existing content and raises the designer's element events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer.Wizard;

namespace GarteTo.Reporting.Designer.Actions
{
	internal class TableWizardAction : Reporting.Windows.Forms.Action, IDesignerTool
	{
		private ReportDesigner _designer;
		public string DataSource { get; set; }

		private TableWizardAction()
		{
		}

		public TableWizardAction(ReportDesigner designer)
		{
			_designer = designer;
			_designer.Tools.Add(this);
			DataSource = string.Empty;
			Name = "TableWizard";
			Text = "Table";
			Execute += new EventHandler(TableWizardAction_Execute);
		}

		private void TableWizardAction_Execute(object sender, EventArgs e)
		{
			if (!CanExecute())
				return;

			using (AddTableWizardForm wizard = new AddTableWizardForm(_designer))
			{
				if (wizard.ShowDialog() == DialogResult.OK)
				{
					TableWizardData data = wizard.WizardData;
					BaseTableBuilder tableBuilder = BaseTableBuilder.CreateTableBuilder(data.DataLayoutInfo.DataLayoutType);
					DataBand dataBand = tableBuilder.BuildTable(data, _designer, 
						delegate(ReportControl control) 
						{
							Reporting.DOM.IContainerControl container = null;
							// Each control the builder creates is announced through
							// OnElementAdding with no container; the delegate returns false when a
							// handler marks the event handled.
							ElementAddingEventArgs args = new ElementAddingEventArgs(control, control.Location, container);
							_designer.OnElementAdding(args);
							return !args.Handled;
						});


					if (dataBand != null)
					{
						AddDataBand(dataBand);
						List<ReportControl> list = new List<ReportControl>();
						// Added events are raised for every nested control first and for the band
						// itself last.
						BaseTableBuilder.GetNestedControlsList(dataBand, list);
						list.Add(dataBand);
						foreach (ReportControl rp_control in list)
							_designer.OnElementAdded(new ElementAddedEventArgs(rp_control));
					}
				}
			}
		}

		private void AddDataBand(DataBand dataBand)
		{
			Reporting.DOM.ContainerControl parent;
			// With the whole document selected the band goes on the current page; otherwise the
			// single selected control must be a ContainerControl, or nothing is added.
			if (_designer.Selection.SelectedObject is Reporting.DOM.Document)
				parent = _designer.CurrentPage;
			else
				parent = _designer.Selection.Single as Reporting.DOM.ContainerControl;
			if (parent != null)
			{
				double maxy = 0;
				foreach (ReportControl rp in parent.Controls)
				{
					if (maxy < rp.Location.Y + rp.Size.Height)
						maxy = rp.Location.Y + rp.Size.Height;
				}
				// The band starts one grid step below the lowest child bottom: children ending at
				// 10 and 25 with a step of 5 put it at y 30, at x 0.
				maxy = maxy + _designer.GridStep;
				dataBand.Location = new GarteTo.Framework.Drawing.Vector(0, maxy);

				parent.Controls.Add(dataBand);

				// The parent grows by the band height plus one grid step, e.g. 100 + 20 + 5 = 125.
				parent.Size = new GarteTo.Framework.Drawing.Vector(parent.Size.Width, parent.Size.Height + dataBand.Size.Height + _designer.GridStep);
				_designer.UpdateView(new DesignerToolArgs() { DocumentChanged = true });
			}
		}

		public void UpdateTool(DesignerToolArgs arg)
		{
			if (arg.DocumentChanged || arg.SelectionChange || arg.UpdateActions)
				Enabled = CanExecute();
		}

		private bool CanExecute()
		{
			// Usable when a document is open and either a single data band, page, side-by-side or
			// band container is selected, or the document itself is.
			return _designer != null && _designer.Document != null 
				&& ((_designer.Selection.IsSingle && IsControlSuitable(_designer.Selection.Single)) || 
				_designer.Selection.SelectedObject is Reporting.DOM.Document);
		}

		private bool IsControlSuitable(ReportControl control)
		{
			return (control is DataBandBase) || (control is Page) || (control is SideBySide) || (control is BandContainer);
		}

		public void SetStatusText(string text)
		{
		}
	}
}
