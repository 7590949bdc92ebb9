/*
 * Reads page settings from attributes into a Page passed in by the caller. Prepare maps each
 * attribute name to a handler. Margin and paper dimensions are converted with TwipsToDocument into
 * fields, and Process copies those fields into the page's Margins and CustomSize once base.Process
 * has run. Paper kind and orientation are written to the page directly by their handlers.
 */
using System.Xml;
using GarteTo.Reporting.DOM;
using Drawing = System.Drawing;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class PageImporter : ControlImporter
	{
		/// <summary>
		/// Width and height stay 0 when PaperWidth or PaperHeight is absent.
		/// </summary>
		private double width;
		private double height;
		/// <summary>
		/// Margins default to 300 document units when the matching attribute is missing.
		/// </summary>
		private double left = 300;
		private double top = 300;
		private double right = 300;
		private double bottom = 300;
		private Page page;

		public override void Prepare()
		{
			attributeHandlers.Add("LeftMargin",new AttributeHandler(MarginsHandler));
			attributeHandlers.Add("RightMargin",new AttributeHandler(MarginsHandler));
			attributeHandlers.Add("TopMargin",new AttributeHandler(MarginsHandler));
			attributeHandlers.Add("BottomMargin",new AttributeHandler(MarginsHandler));
			attributeHandlers.Add("GutterMargin",new AttributeHandler(MarginsHandler));
			// Attributes bound to IgnoreField are accepted but change nothing on the page.
			attributeHandlers.Add("MirrorMargins",new AttributeHandler(IgnoreField));
			attributeHandlers.Add("Orientation",new AttributeHandler(OrientationHandler));
			attributeHandlers.Add("PaperBin",new AttributeHandler(IgnoreField));
			attributeHandlers.Add("PaperSize",new AttributeHandler(SizeHandler));
			attributeHandlers.Add("PaperWidth",new AttributeHandler(MarginsHandler));
			attributeHandlers.Add("PaperHeight",new AttributeHandler(MarginsHandler));
			attributeHandlers.Add("PaperName",new AttributeHandler(IgnoreField));

			attributeHandlers.Add("Duplex",new AttributeHandler(IgnoreField));
			attributeHandlers.Add("Collate",new AttributeHandler(IgnoreField));
			
		}

		public override void Process(System.Xml.XmlElement element)
		{
			base.Process (element);		
			// The fields are written only after base.Process, so values set by the attribute
			// handlers are the ones applied.
			page.Margins = new Margins(top,bottom,left,right);	
			page.CustomSize = new Vector(width,height);
		}

		public override ReportComponent GetControl()
		{
			return page;
		}

		#region AttributesMethods

		private void SizeHandler(string name,string value,ReportComponent component)
		{
			// Codes "0", "3" and "43" all give Custom; any code not listed leaves PaperKind
			// unchanged.
			switch(value)
			{
				case "1":
					page.PaperKind = PaperKind.Letter;
					break;
				case "3":
					page.PaperKind = PaperKind.Custom;
					break;
				case "5":
					page.PaperKind = PaperKind.Legal;
					break;
				case "8":
					page.PaperKind = PaperKind.A3;
					break;
				case "9":
					page.PaperKind = PaperKind.A4;
					break;
				case "11":
					page.PaperKind = PaperKind.A5;
					break;
				case "12":
					page.PaperKind = PaperKind.B4;
					break;
				case "13":
					page.PaperKind = PaperKind.B5;
					break;
				case "43":
					page.PaperKind = PaperKind.Custom;
					break;
				case "0":
					page.PaperKind = PaperKind.Custom;
					break;
			}
		}
		
		private void OrientationHandler(string name,string value,ReportComponent component)
		{
			// Any value other than "1" gives landscape.
			page.Orientation = (value == "1")? PageOrientation.Portrait : PageOrientation.Landscape;
		}


		private void MarginsHandler(string name,string value,ReportComponent component)
		{
			switch(name)
			{
				case "LeftMargin":
					left = TwipsToDocument(value);
					break;
				case "RightMargin":
					right = TwipsToDocument(value);
					break;
				case "TopMargin":
					top = TwipsToDocument(value);
					break;
				case "BottomMargin":
					bottom = TwipsToDocument(value);
					break;
				case "GutterMargin":
					// The gutter is added to the current left value, so attribute order matters.
					// Gutter 100 followed by LeftMargin 500 ends at 500, while LeftMargin 500
					// followed by gutter 100 ends at 600 (in converted units).
					left += TwipsToDocument(value);
					break;
				case "PaperWidth":
					width = TwipsToDocument(value);
					break;
				case "PaperHeight":
					height = TwipsToDocument(value);
					break;
			}
		}
		#endregion

		/// <summary>
		/// The page is not created here; it is filled in place.
		/// </summary>
		public PageImporter(Page page,Importer importer):base(importer)
		{
			this.page = page;
		}
	}
}
