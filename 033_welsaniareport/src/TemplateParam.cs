/*
 * Holds one report request read from XML: template name, printer, copy count, action flags, engine
 * choice and the data array for the report. Read parses the element's children by lower-cased name
 * and swaps unreadable or zero numbers for defaults. Write emits the name, printer, copies and
 * data.
 */
using System;
using System.Xml;
using welsania.param;

namespace welsania.report {
	public class TemplateParam : Parameter {
		private string template;
		private string printer;
		private short copies;
		/// <summary>
		/// These defaults apply when the request omits the element: the action is print and the
		/// engine value is 1.
		/// </summary>
		private int actiontype=ACTION_Print;
		private int gentype=1;

		// конфигурация шаблонов отчетов
		#region const
		public const int ACTION_Print=1;
		/// <summary>
		/// Action values are bit flags tested with &amp;, so 3 means both print and preview.
		/// </summary>
		public const int ACTION_Preview=2;
		#endregion
		
		#region attributes
		private const string ELEMENT_Template="template";
		private const string ELEMENT_TemplateName="templateid";
		private const string ELEMENT_TemplateAction="templateaction";
		private const string ELEMENT_PrinterName="printername";
		private const string ELEMENT_Copies="copies";
		private const string ELEMENT_TemplateData="templatedata";
		private const string ELEMENT_Meta="metadata";
		private const string ELEMENT_Data="data";
		#endregion

		public string TemplateName {get {return template;} set {template=value;}}		
		public string PrinterName {get {return printer;} set {printer=value;}}
		public short Copies {get {return copies;} set {copies=value;}}
		public int ActionType {get {return actiontype;}}
		public int GenType {get {return gentype;}}
		public ArrayParam Data {get {return data;}}

		private ArrayParam data=new ArrayParam(ELEMENT_TemplateData);

		public TemplateParam() : base(ELEMENT_Template) {
		}
		
		public override void Read(System.Xml.XmlReader reader) {
			// Skips forward to this parameter's start element; a request without one is refused.
			while (!IsStartElement(reader))
				if (!reader.Read())
					throw new XmlException("The request has no "+ELEMENT_Template+" element.");

			bool meta=false,bdata=false;
			// Reads children until IsEndElement reports the end, passing over elements that
			// IsInternalElement flags.
			while (reader.Read() && !IsEndElement(reader)) {
				if (IsInternalElement(reader)) continue;

				switch (reader.Name.ToLower()) {
					case ELEMENT_TemplateName:
						TemplateName=reader.ReadString();
						break;
					case ELEMENT_PrinterName:
						PrinterName=reader.ReadString();
						break;
					case ELEMENT_Copies:
						try {
							// Any value XmlConvert cannot parse as a 16-bit integer, such as "abc"
							// or 40000, falls back to one copy.
							Copies=System.Xml.XmlConvert.ToInt16(reader.ReadString());
						} catch {
							Copies=1;
						}
						break;
					case ELEMENT_TemplateAction:
						try {
							actiontype=System.Xml.XmlConvert.ToInt32(reader.ReadString());
							// Zero is handled like a missing value and becomes print.
							if (actiontype==0) actiontype=ACTION_Print;
						} catch {
							actiontype=ACTION_Print;
						}
						break;
					case "gentype":
						try {
							gentype=System.Xml.XmlConvert.ToInt32(reader.ReadString());
							if (gentype==0) gentype=1;
						} catch {
							gentype=1;
						}
						break;
					case ELEMENT_Meta:
						meta=true;
						break;
					case ELEMENT_Data:
						bdata=true;
						break;
					case ELEMENT_TemplateData:
						// The meta and bdata flags only ever turn on, so the order of elements
						// matters. A templatedata after metadata is read as structure, one after
						// both metadata and data is read as values, and one before metadata is
						// skipped.
						if (meta)
							if (bdata)
								data.ReadData(reader);
							else
								data.ReadStruct(reader);
						break;
					default:
						break;
				}
			}
		}

		public override void Write(System.Xml.XmlWriter writer) {
			writer.WriteStartElement(ParamCode);
				WriteNotNullElementString(writer,ELEMENT_TemplateName,TemplateName);
				WriteNotNullElementString(writer,ELEMENT_PrinterName,PrinterName);
				WriteNotNullElementString(writer,ELEMENT_Copies,Copies);
				writer.WriteStartElement(ELEMENT_Data);
					data.Write(writer);
				writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
