using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	/// <summary>
	/// Imports a label as a TextBox showing its caption.
	/// </summary>
	internal class LabelImporter : VisualControlImporter
	{
		private TextBox textBox;

		public LabelImporter(ContainerControl container, Importer importer) : base(container, importer) {}

		public override void Prepare()
		{
			// Created before base.Prepare, which adds GetControl() to the container.
			textBox = new TextBox();
			base.Prepare();

			attributeHandlers.Add("Caption", new AttributeHandler(CaptionHandler));
		}

		public override ReportComponent GetControl()
		{
			return textBox;
		}

		private void CaptionHandler(string name, string value, ReportComponent component)
		{
			textBox.Text = value;
		}
	}
}
