using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	/// <summary>
	/// Base for importing one section element into a band. Prepare adds the band to the data band
	/// "dataBand1"; page sections add themselves to the page and call only PrepareHandlers.
	/// </summary>
	internal abstract class SectionImporter : ControlImporter
	{
		private Document document;
		private double height;

		protected Document Document
		{
			get { return document; }
		}

		public SectionImporter(Document document, Importer importer) : base(importer)
		{
			this.document = document;
		}

		public override void Prepare()
		{
			DataBand().Controls.Add((ReportControl)GetControl());
			PrepareHandlers();
		}

		/// <summary>
		/// Registers the section attributes and the handler that imports the section's controls.
		/// </summary>
		protected void PrepareHandlers()
		{
			attributeHandlers.Add("Type", new AttributeHandler(IgnoreField));
			attributeHandlers.Add("Name", new AttributeHandler(StringPropertySetter));
			attributeHandlers.Add("Height", new AttributeHandler(HeightHandler));
			attributeHandlers.Add("Visible", new AttributeHandler(BooleanPropertySetter));
			attributeHandlers.Add("CanGrow", new AttributeHandler(BooleanPropertySetter));
			attributeHandlers.Add("CanShrink", new AttributeHandler(BooleanPropertySetter));
			attributeHandlers.Add("NewPage", new AttributeHandler(NewPageHandler));
			childHandlers.Add("Control", new ChildHandler(ControlHandler));
		}

		/// <summary>
		/// The band takes the width of the data band and is placed below the bands already in its
		/// container, so sections keep the order of the file.
		/// </summary>
		public override void Process(XmlElement element)
		{
			base.Process(element);
			BandBase band = (BandBase)GetControl();
			double top = 0;
			foreach (ReportControl control in ((ContainerControl)band.Parent).Controls)
				if (control != band && control is BandBase && control.Bounds.Bottom > top)
					top = control.Bounds.Bottom;
			band.Location = new Vector(0, top);
			band.Size = new Vector(DataBand().Size.Width, height);
		}

		private DataBand DataBand()
		{
			return (DataBand)document.ControlByName("dataBand1");
		}

		private void HeightHandler(string name, string value, ReportComponent component)
		{
			height = TwipsToDocument(value);
		}

		/// <summary>
		/// Codes are 1 for a new page before the section, 2 after it and 3 for both.
		/// </summary>
		private void NewPageHandler(string name, string value, ReportComponent component)
		{
			RegularBandBase band = component as RegularBandBase;
			if (band == null)
				return;
			band.NewPageBefore = value == "1" || value == "3";
			band.NewPageAfter = value == "2" || value == "3";
		}

		private void ControlHandler(string name, ReportComponent component, XmlNode element)
		{
			ControlImporter.Import(VisualControlImporter.GetImporter((XmlElement)element, (ContainerControl)component, Importer), (XmlElement)element);
		}
	}
}
