/*
 * Builds a report from a .repx layout with DevExpress XtraReports for one request, fed with the
 * request's data items. Render has to run first, because it loads the layout from the template
 * folder, binds the data and creates the document. Print, Export and GetDocument then send that
 * document to a printer, write it as a PDF into the export folder, or return it as text.
 */
using System;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace welsania.report {
	public class DevExGenerator : IGenerator {
		private TemplateParam templateparam;
		private int id;
		private PrinterSettings ps;
		/// <summary>
		/// The default constructor creates this report, and the other constructors chain to it, so
		/// every instance has one.
		/// </summary>
		private XtraReport report;
		
		public TemplateParam TemplateParam {get {return templateparam;} set {templateparam=value;}}

		public PrinterSettings PrinterSettings {get {return ps;} set {ps=value;}}

		public DevExGenerator() : base() {
			report=new XtraReport();
		}

		public DevExGenerator(TemplateParam templateparam) : this() {
			this.templateparam=templateparam;
		}

		public DevExGenerator(TemplateParam templateparam,int id) : this(templateparam) {
			this.id=id;
		}

		public void Render() {
			string templatename=GetPathInFolder(server.ReportServer.GetTemplatePath(),templateparam.TemplateName+".repx");
			if (!System.IO.File.Exists(templatename))
				throw new Exception("Не удается найти шаблон "+templatename);

			// заполнить шаблон
			report.LoadLayout(templatename);

			// данные
			report.DataSource=templateparam.Data.Items;
			
			// сформировать отчет
			report.CreateDocument();
		}

		public void Print() {
			if (ps==null || !ps.IsValid)
				return;

			ReportPrintTool tool=new ReportPrintTool(report,false);
			tool.Print(ps.PrinterName);
		}

		public void Export() {
			lock (typeof(DevExGenerator)) {
				// Zero means no id was given, so a fresh value from the server counter names the
				// file. For example, template "invoice" with id 42 gives "invoice#42.pdf".
				if (id==0)
					id=server.ReportServer.GetCounter();

				report.ExportToPdf(GetPathInFolder(server.ReportServer.GetExportPath(),String.Format("{0}#{1}.pdf",templateparam.TemplateName,id)));
			}
		}

		/// <summary>
		/// Returns basepath\name as built, after resolving both it and the folder to full paths and
		/// throwing unless the result stays inside the folder. For example, base C:\tpl with name
		/// ..\x.repx resolves to C:\x.repx, which lies outside C:\tpl\, so it throws.
		/// </summary>
		private static string GetPathInFolder(string basepath,string name) {
			string path=basepath+"\\"+name;
			string root=System.IO.Path.GetFullPath(basepath+"\\");
			if (!System.IO.Path.GetFullPath(path).StartsWith(root,StringComparison.OrdinalIgnoreCase))
				throw new Exception("Недопустимое имя шаблона "+name);
			return path;
		}
		
		public string GetDocument() {
			using (System.IO.MemoryStream mem=new System.IO.MemoryStream()) {
				report.PrintingSystem.SaveDocument(mem);
				// Saving leaves the position at the end, so the stream is rewound before the
				// reader starts.
				mem.Position=0;
				// The saved document is read back as UTF-8 text.
				using (System.IO.StreamReader sr=new System.IO.StreamReader(mem,System.Text.Encoding.UTF8)) {
					return sr.ReadToEnd();
				}
			}
		}

		private void generator_QueryPageSettings(Object sender,System.Drawing.Printing.QueryPageSettingsEventArgs e) {
			if (ps==null)
				return;

			e.PageSettings.PaperSize=ps.DefaultPageSettings.PaperSize;

			if (e.PageSettings.PaperSize.Kind!=System.Drawing.Printing.PaperKind.Custom)
				return;

			e.PageSettings.Margins.Bottom=0;
			e.PageSettings.Margins.Left=0;
			e.PageSettings.Margins.Right=0;
			e.PageSettings.Margins.Top=0;
		}
	}
}
