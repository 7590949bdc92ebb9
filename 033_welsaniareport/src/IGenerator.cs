/*
 * Contract for report engines: set printer settings and template, call Render, then Print, Export
 * or GetDocument.
 */
using System.Drawing.Printing;

namespace welsania.report {
	public interface IGenerator {
		PrinterSettings PrinterSettings {get;set;}
		TemplateParam TemplateParam {get;set;}

		void Render();
		void Print();
		void Export();
		string GetDocument();
	}
}
