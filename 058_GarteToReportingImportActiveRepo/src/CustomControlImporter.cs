/*
 * Imports a generic custom control as a WinFormsControl, creating it in Prepare before the base
 * class adds it to the container. Assembly and ImageType attributes are accepted and dropped, and
 * ControlType sets the hosted control's type name.
 */
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
    internal class CustomControlImporter: VisualControlImporter
    {
        /// <summary>
        /// Shared with subclasses, which register their own handlers against it after base.Prepare.
        /// </summary>
        protected WinFormsControl winFormsControl;
        public CustomControlImporter(ContainerControl container, Importer importer)
            : base(container, importer)
        {
        }
        
        public override void Prepare()
        {
            winFormsControl = new WinFormsControl();
            base.Prepare();

            attributeHandlers.Add("Assembly", new AttributeHandler(IgnoreField)); // name of .net assembly
            attributeHandlers.Add("ImageType", new AttributeHandler(IgnoreField));
            attributeHandlers.Add("ControlType", new AttributeHandler(ControlTypeHandler));
        }

        public override ReportComponent GetControl()
        {
            return winFormsControl;
        }

        private void ControlTypeHandler(string name, string value, ReportComponent component)
        {
            winFormsControl.ControlTypeName = value;
        }
    }
}
