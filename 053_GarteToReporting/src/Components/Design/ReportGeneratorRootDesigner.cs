using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Windows.Forms.Design;
using GarteTo.Reporting.Designer.RibbonUI;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Components.Design
{
    internal class ReportGeneratorRootDesigner : ComponentDocumentDesigner
    {
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Offers the full designer as a verb. DoDefaultAction runs the same path.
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
                // Data sources and the template are wired in before AttachDocument loads that
                // template.
                form.Designer.DataSourceManager = new CompositeDataSourceManager(reportGenerator.DataSources, reportGenerator.Template);
                form.Designer.SubReportsResolver = reportGenerator;
                form.Designer.AttachDocument(string.Empty, reportGenerator.Template);
                ShowNagScreen();

                // The window state is set before ShowDialog so the designer opens maximised.
                form.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                form.ShowDialog();
                // The edited document replaces the template on every close of the designer.
                reportGenerator.Template = form.Designer.Document;

                var props = TypeDescriptor.GetProperties(this);
                var pd = props.Find("Template", false);

                // Raising the change event lets the root designer's host record the new template
                // and serialize it.
                this.RaiseComponentChanged(pd, reportGenerator.Template, reportGenerator.Template);
            }
        }
    }
}
