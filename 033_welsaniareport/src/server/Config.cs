using System;
using System.Xml;

namespace welsania.report.server {
	/// <summary>
	/// Reads the application's configuration file: each element under the root is a section,
	/// for example &lt;ReportServer templatepath="..." exportpath="..."&gt;.
	/// </summary>
	public class Config {
		private static XmlDocument document;

		/// <summary>
		/// Returns the named section under the root; a missing section is empty.
		/// </summary>
		public static ConfigSection GetSection(string name) {
			lock (typeof(Config)) {
				if (document==null) {
					XmlDocument doc=new XmlDocument();
					doc.XmlResolver=null;
					doc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
					document=doc;
				}
			}
			return new ConfigSection(document.DocumentElement[name]);
		}
	}
}
