using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components.Design
{
	internal class ReportGeneratorDesigner : ComponentDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// The same verb is reached from the designer menu and, through DoDefaultAction,
				// from a double-click.
				DesignerVerb[] vs = new DesignerVerb[] { new DesignerVerb("Run Designer", new System.EventHandler(this.RunDesigner)) };
				return new DesignerVerbCollection(vs);
			}
		}

		public override void DoDefaultAction()
		{
			this.ExecuteDesigner();
		}

		private void RunDesigner(object sender, System.EventArgs e)
		{
            this.ExecuteDesigner();
		}

        [Conditional("Release")]
        private void ShowNagScreen()
        {
            return;
        }

        private void ExecuteDesigner()
        {
            ReportGenerator reportGenerator = this.Component as ReportGenerator;
            using (RibbonDesignerForm form = RibbonDesignerForm.CreateUnlicenseDesignerForm())
            {
                // The data source manager is set before the template is attached.
                form.Designer.DataSourceManager = new CompositeDataSourceManager(reportGenerator.DataSources, reportGenerator.Template);
                form.Designer.SubReportsResolver = reportGenerator;
                form.Designer.AttachDocument(string.Empty, reportGenerator.Template);
                ShowNagScreen();

                form.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                form.ShowDialog();
                // The template is written back after the modal designer closes, however it was
                // closed.
                reportGenerator.Template = form.Designer.Document;

                var props = TypeDescriptor.GetProperties(this);
                var pd = props.Find("Template", false);

                // This notifies the change service so the host marks the component changed and
                // serializes it.
                RaiseComponentChanged(pd, reportGenerator.Template, reportGenerator.Template);
            }
        }
    }
}
