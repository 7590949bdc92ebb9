/*
 * Runs a TCP report service in which each connection carries one XML request. The request is
 * parsed into a TemplateParam, rendered by the engine that its GenType picks, and then printed,
 * exported to PDF or returned, with an XML envelope sent back. The constructor loads configuration
 * into static fields that the static getters and both generators read, so a ReportServer must
 * exist before any request is served. Start begins an accept loop that re-arms itself for each
 * connection.
 */
using System;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Xml;
using welsania.report;
using welsania.param;

namespace welsania.report.server {
	public class ReportServer : System.ComponentModel.Component {
		#region constants
		private const string CONFIG_REPORT="ReportServer";
		private const string CONFIG_REPORTPRINTERS="PrinterNameMapping";
		private const string CONFIG_REPORTPARAM="ReportParam";

		private static byte[] dummybuffer=new byte[0];
		
		/// <summary>
		/// Shared number for requests and output files; GetCounter hands out 1, 2, 3 and so on.
		/// </summary>
		private static int counter=1;
		
		private static StructParam reportParam=null;
		#endregion

		#region variables
		private Socket listener;
		#endregion

		#region config params
		private static ConfigSection ReportConfig;
		private static ConfigSection PrinterConfig;
		#endregion

		#region code
		public ReportServer() : base() {
			ReportConfig=Config.GetSection(CONFIG_REPORT);
			PrinterConfig=ReportConfig.GetSection(CONFIG_REPORTPRINTERS);

			ConfigSection paramconfig=ReportConfig.GetSection(CONFIG_REPORTPARAM);
			reportParam=new StructParam("PARAM");
			BuildReportParam(reportParam,paramconfig);
		}

		public static PrinterSettings GetPrinterSettings(TemplateParam param) {
			PrinterSettings ps=new PrinterSettings();

			string printername=param.PrinterName;

			ps.Copies=param.Copies;
			// A printer name listed in the PrinterNameMapping section is replaced by its mapped
			// value; any other name is used as given.
			ps.PrinterName=(PrinterConfig.Attributes.ContainsKey(printername)?PrinterConfig[printername]:printername);

			return ps;
		}

		public static StructParam GetReportParam() {
			return reportParam;
		}

		public static string GetTemplatePath() {
			return ReportConfig["templatepath"];
		}

		public static string GetExportPath() {
			return ReportConfig["exportpath"];
		}

		public static string GetDumpPath() {
			return ReportConfig["dumppath"];
		}

		public static int GetCounter() {
			int cnt;
			
			// The lock makes the read and the increment one step, so concurrent requests get
			// distinct numbers.
			lock (typeof(ReportServer)) {
				cnt=counter;
				counter++;
			}

			return cnt;
		}

		/// <summary>
		/// Mirrors the config section as a tree: each attribute becomes a string child, and each
		/// subsection becomes a struct child filled recursively. For example, attribute name plus
		/// subsection bank with attribute account gives PARAM{name, bank{account}}.
		/// </summary>
		private void BuildReportParam(StructParam param,ConfigSection section) {
			foreach(DictionaryEntry entry in section.Attributes) {
				StringParam sparam=new StringParam(entry.Key.ToString());
				sparam.Value=entry.Value as string;
				param.Add(sparam);
			}

			foreach(string key in section.Sections) {
				StructParam sparam=new StructParam(key);
				param.Add(sparam);
				BuildReportParam(sparam,section.GetSection(key));
			}
		}
		
		public void Start() {
			// The default is port 8911 on all addresses. A configured port or address that fails
			// to convert leaves the default in place.
			IPEndPoint localEP=new IPEndPoint(IPAddress.Any,8911);

			try {
				localEP.Port=Convert.ToInt32(ReportConfig["port"]);
			} catch {
			}

			try {
				localEP.Address=IPAddress.Parse(ReportConfig["address"]);
			} catch {
			}

			listener=new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
			listener.Bind(localEP);
			listener.Listen(3);
			listener.BeginAccept(new AsyncCallback(AcceptCallback),null);
		}

		public void Stop() {
			listener.Close();

			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		private void AcceptCallback(IAsyncResult result) {
			Socket client;
			// Stop closes the listener, which ends the pending accept; nothing more is accepted then.
			try {
				client=listener.EndAccept(result);
			} catch (ObjectDisposedException) {
				return;
			}
			// A zero-byte Peek receive completes once the client has sent data without consuming
			// any of it, so the XML reader later sees the full request. The next accept is then
			// armed.
			client.BeginReceive(dummybuffer,0,0,SocketFlags.Peek,new AsyncCallback(ReceiveCallback),client);
			listener.BeginAccept(new AsyncCallback(AcceptCallback),null);
		}

		private void ReceiveCallback(IAsyncResult result) {
			Socket client=(Socket)result.AsyncState;
			client.EndReceive(result);
			
			// The stream owns the socket, so closing it in the finally block also closes the
			// connection.
			NetworkStream stream=new NetworkStream(client,true);

			Envelope response=new Envelope();
			StringParam reportdocument=new StringParam("reportdocument");
			// The reply always carries reportdocument, which stays unset unless the preview bit is
			// set.
			response.Add(reportdocument);

			int id=GetCounter();
			try {
				XmlReader xmlReader;
				// With the dump attribute set, the request is loaded whole, saved indented as
				// dump#<id>.xml in the dump folder, and parsed from memory. Otherwise it is parsed
				// straight from the stream. Both paths clear the XML resolver.
				if (ReportConfig.CheckAttribute("dump")) {
					XmlDocument doc=new XmlDocument();
					doc.XmlResolver=null;
					doc.Load(stream);

					XmlTextWriter xmlwriter=new XmlTextWriter(GetDumpPath()+@"\dump#"+id+".xml",System.Text.Encoding.UTF8);
					xmlwriter.Formatting=Formatting.Indented;
					doc.WriteContentTo(xmlwriter);
					xmlwriter.Close();

					xmlReader=new XmlNodeReader(doc);
				} else {
					XmlTextReader textReader=new XmlTextReader(stream);
					textReader.XmlResolver=null;
					xmlReader=textReader;
				}

				// считать в параметры согласно xml
				TemplateParam tparam=new TemplateParam();
				tparam.Read(xmlReader);

				// занести классу настройки принтера
				PrinterSettings ps=GetPrinterSettings(tparam);
				
				// выбрать нужный класс для формирования отчета
				IGenerator generator=null;
				// Bit 1 of GenType picks the engine: set for GarteTo, clear for XtraReports.
				if ((tparam.GenType&TemplateParam.ACTION_Print)!=0)
					generator=new NRGenerator(tparam,id);
				else
					generator=new DevExGenerator(tparam,id);
				
				// Printing needs a valid printer and the print bit. A PDF is exported when the
				// config asks for it or the printer name is empty. Text is returned when the
				// preview bit is set, so ActionType 3 prints and returns.
				generator.PrinterSettings=ps;

				// сформировать отчет по заданному шаблону и данным
				generator.Render();

				// если требуется отправить документ на принтер
				//	- при наличии принтера
				if (ps.IsValid &&
					(tparam.ActionType&TemplateParam.ACTION_Print)!=0) generator.Print();

				// если требуется сохранить в pdf
				if (ReportConfig.CheckAttribute("export") ||	// конфигурация
					ps.PrinterName==string.Empty)	// отсутствие принтера
					generator.Export();
				
				// если запрошен вывод документа
				if ((tparam.ActionType&TemplateParam.ACTION_Preview)!=0) {
					reportdocument.Value=generator.GetDocument();
				}

				// удалить неиспользуемые объекты
				GC.Collect();
			} catch (Exception ex) {
				Console.WriteLine("exception:");
				Console.WriteLine(ex.Message);
				Console.WriteLine();
				Console.WriteLine(ex.StackTrace);
				Console.WriteLine();

				string errsrc="AZReportServer";
				string errlog="Application";
				// Creating an event source needs administrator rights; without them the event log is
				// skipped, so the error still reaches the reply.
				try {
					if (!EventLog.SourceExists(errsrc))
						EventLog.CreateEventSource(errsrc,errlog);

					EventLog.WriteEntry(errsrc,ex.Message,EventLogEntryType.Error);
					EventLog.WriteEntry(errsrc,ex.StackTrace,EventLogEntryType.Error);
				} catch {
				}
				
				// The failure reaches the client as an exception entry with code 1.
				response.Add(new ExceptionParam(1,ex.Message,ex.StackTrace));
			} finally {
				// This runs on success and failure alike, so every request gets a reply before
				// both directions of the socket are shut down.
				XmlTextWriter textWriter=new XmlTextWriter(stream,Encoding.UTF8);
				response.Write(textWriter);

				textWriter.Flush();

				client.Shutdown(SocketShutdown.Both);
				stream.Close();
			}
		}
		#endregion

		#region thread section
		private void ProcessPrint(Object stateInfo){
			((NRGenerator)stateInfo).Print();
		}

		private void ProcessExport(Object stateInfo){
			((NRGenerator)stateInfo).Export();
		}
		#endregion
	}
}
