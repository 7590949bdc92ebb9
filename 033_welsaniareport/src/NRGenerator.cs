/*
 * Loads a template from the template folder into a slot held by a report manager, binding the
 * request data as DATA and the server's configured parameters as PARAM. Render fills the slot's
 * document, and Print, Export and GetDocument all read that document, so Render must come first. A
 * template whose first page tag holds <single> is rendered once per data item, and the resulting
 * pages are joined.
 */
using System;
using System.Drawing.Printing;
using System.Xml;
using System.IO;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Pdf;
using GarteTo.Reporting.Rendering;
using GarteTo.Framework.Serialization;

namespace welsania.report {
	/// <summary>
	/// Renders a .rst template with GarteTo Reporting; one instance serves one request.
	/// </summary>
	public class NRGenerator : IGenerator {
		private TemplateParam templateparam;
		private int id;
		private PrinterSettings ps;
		private ReportManager rm;
		private FileReportSlot slot;
		/// <summary>
		/// The constructor hooks this print document's QueryPageSettings handler, so each printed
		/// page takes its paper size from ps.
		/// </summary>
		private ReportPrintDocument rpd;

		public TemplateParam TemplateParam {get {return templateparam;} set {templateparam=value;}}
		
		public PrinterSettings PrinterSettings {get {return ps;} set {ps=value;}}
		
		public NRGenerator() : base() {
			rm=new ReportManager();
			
			slot=new FileReportSlot();

			rpd=new ReportPrintDocument();
			rpd.QueryPageSettings+=new QueryPageSettingsEventHandler(generator_QueryPageSettings);
		}

		public NRGenerator(TemplateParam templateparam) : this() {
			this.templateparam=templateparam;
		}

		public NRGenerator(TemplateParam templateparam,int id) : this(templateparam) {
			this.id=id;
		}

		public void Render() {
			bool single=false;

			string templatename=GetPathInFolder(server.ReportServer.GetTemplatePath(),templateparam.TemplateName+".rst");
			if (!System.IO.File.Exists(templatename))
				throw new Exception("Не удается найти шаблон "+templatename);

			// загрузить слот шаблона
			slot.FilePath=templatename;
			rm.Reports.AddRange(new ReportSlot[]{slot});

			// проверить на наличие настройки <single>
			Document doc=slot.LoadReport();
			if (doc.Pages.Count>0) {
				// The marker check ignores case: a tag "Order <single>" upper-cases to "ORDER
				// <SINGLE>" and turns single mode on.
				String tag=doc.Pages[0].Tag as String;
				if (tag!=null && tag.ToUpper().IndexOf("<SINGLE>")>=0)
					single=true;
			}

			if (single) {
				// создать секцию заказов по одной штуке, объединить
				ReportManager tmprm=new ReportManager();
				FileReportSlot tmpslot=new FileReportSlot();
				tmpslot.FilePath=slot.FilePath;
				tmprm.Reports.AddRange(new ReportSlot[]{tmpslot});

				tmprm.DataSources["PARAM"]=server.ReportServer.GetReportParam();

				foreach (welsania.param.DataParam data in templateparam.Data.Items) {
					tmprm.DataSources["DATA"]=data;
					tmpslot.ExceptionMode=ExceptionMode.Fail;
					Document doctmp=tmpslot.RenderDocument();
					// The first item's document becomes the slot's document, and each later item's
					// pages are appended to it. Three items of two pages each give one six-page
					// document.
					if (slot.Document==null) {
						slot.Document=doctmp;
					} else {
						foreach (Page curpage in doctmp.Pages)
							slot.Document.Pages.Add(curpage);
					}
				}
			} else {
				// Here the whole data array is bound as DATA and rendered in one pass.
				rm.DataSources["DATA"]=templateparam.Data;
				rm.DataSources["PARAM"]=server.ReportServer.GetReportParam();

				slot.ExceptionMode=ExceptionMode.Fail;
				slot.RenderDocument();
			}
		}

		public void Print() {
			if (ps==null || !ps.IsValid)
				return;
			
			if (rpd==null)
				return;
			
			rpd.Source=slot;
			rpd.PrinterSettings=PrinterSettings;
			rpd.Print();
		}

		public void Export() {
			lock (typeof(NRGenerator)) {
				// ReportServer passes a counter value, so a new id is drawn here only for
				// generators built without one.
				if (id==0)
					id=server.ReportServer.GetCounter();

				PdfExportFilter filter=new PdfExportFilter();
				filter.Export(slot.Document,GetPathInFolder(server.ReportServer.GetExportPath(),String.Format("{0}#{1}.pdf",templateparam.TemplateName,id)));
			}
		}

		private static string GetPathInFolder(string basepath,string name) {
			string path=basepath+"\\"+name;
			string root=System.IO.Path.GetFullPath(basepath+"\\");
			if (!System.IO.Path.GetFullPath(path).StartsWith(root,StringComparison.OrdinalIgnoreCase))
				throw new Exception("Недопустимое имя шаблона "+name);
			return path;
		}

		public string GetDocument() {
			// Serializes the rendered document to XML text.
			System.Text.StringBuilder str=new System.Text.StringBuilder(8192);
			Document document=slot.Document;
			using(StringWriter writer=new StringWriter(str)){
				XSerializationManager manager=new XSerializationManager();
				manager.Serialize(document,XmlWriter.Create(writer));
			}
			return str.ToString();
		}
		
		private void generator_QueryPageSettings(Object sender,System.Drawing.Printing.QueryPageSettingsEventArgs e) {
			if (ps==null)
				return;

			e.PageSettings.PaperSize=ps.DefaultPageSettings.PaperSize;

			// The paper size always comes from the printer's defaults. All four margins are set to
			// zero only when that paper size is custom.
			if (e.PageSettings.PaperSize.Kind!=System.Drawing.Printing.PaperKind.Custom)
				return;

			e.PageSettings.Margins.Bottom=0;
			e.PageSettings.Margins.Left=0;
			e.PageSettings.Margins.Right=0;
			e.PageSettings.Margins.Top=0;
		}
	}
}
