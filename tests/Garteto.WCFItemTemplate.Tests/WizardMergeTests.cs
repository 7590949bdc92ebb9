using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using WCFItemTemplateHost;
using Xunit;

namespace Garteto.WCFItemTemplate.Tests
{
	/// <summary>
	/// Each wizard class runs through the example host on a web.config written here, and the merged
	/// system.serviceModel is read back.
	/// </summary>
	public class WizardMergeTests : IDisposable
	{
		/// <summary>
		/// Each assembly name is also the namespace prefix of its wizard classes, since Run joins
		/// the two into the full class name.
		/// </summary>
		private const string Wcf = "Garteto.WCFItemTemplate";
		private const string Wcf2008 = "Garteto.WCFItemTemplate2008";
		private const string Rs2008 = "Garteto.ReportingServices.WCFItemTemplate2008";

		private const string EmptyConfig = "<?xml version=\"1.0\"?><configuration></configuration>";

		// A service added earlier, with bindings named as the wizards name theirs.
		private const string ConfigWithService =
			"<?xml version=\"1.0\"?><configuration><system.serviceModel>" +
			"<behaviors><serviceBehaviors><behavior name=\"Site.OrdersBehavior\"><serviceMetadata httpGetEnabled=\"true\" /></behavior></serviceBehaviors></behaviors>" +
			"<services><service behaviorConfiguration=\"Site.OrdersBehavior\" name=\"Site.Orders\">" +
			"<endpoint address=\"\" binding=\"basicHttpBinding\" bindingConfiguration=\"basicHttpBindingConf\" contract=\"Site.IOrders\" /></service></services>" +
			"<bindings><basicHttpBinding><binding name=\"basicHttpBindingConf\"><security mode=\"None\" /></binding></basicHttpBinding>" +
			"<wsHttpBinding><binding name=\"wsHttpBindingConf\"><security mode=\"None\" /></binding></wsHttpBinding></bindings>" +
			"</system.serviceModel></configuration>";

		// Another endpoint behaviour and binding stand before those the wizards write, and the
		// hosting environment is there already.
		private const string ConfigWithOthersFirst =
			"<?xml version=\"1.0\"?><configuration><system.serviceModel>" +
			"<behaviors><endpointBehaviors><behavior name=\"jsonBehavior\"><enableWebScript /></behavior><behavior name=\"webBehavior\"><webHttp /></behavior></endpointBehaviors></behaviors>" +
			"<serviceHostingEnvironment aspNetCompatibilityEnabled=\"true\" />" +
			"<bindings><basicHttpBinding><binding name=\"other\"><security mode=\"None\" /></binding><binding name=\"basicHttpBindingConf\"><security mode=\"None\" /></binding></basicHttpBinding>" +
			"<webHttpBinding><binding name=\"other\"><security mode=\"None\" /></binding><binding name=\"webHttpBindingConf\"><security mode=\"None\" /></binding></webHttpBinding></bindings>" +
			"</system.serviceModel></configuration>";

		/// <summary>
		/// xUnit makes a new instance for every test, so each test gets its own temp root and
		/// Dispose removes only that one.
		/// </summary>
		private readonly string _root = Path.Combine(Path.GetTempPath(), "wcfwizard-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_root))
				Directory.Delete(_root, true);
		}

		/// <summary>
		/// Runs one wizard against a fresh "Site" folder and returns the web.config it leaves
		/// behind. A null config writes no file, so the wizard has to create one.
		/// </summary>
		private XmlDocument Run(string assembly, string wizardClass, string config)
		{
			string folder = Path.Combine(_root, "Site");
			Directory.CreateDirectory(folder);
			if (config != null)
				File.WriteAllText(Path.Combine(folder, "web.config"), config);
			// Project "Site" with item "Reports" yields the service name "Site.Reports" and the
			// behaviour name "Site.ReportsBehavior" that the tests assert.
			TemplateHost.AddItem(assembly, assembly + "." + wizardClass, folder, "Site", "Reports");
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(folder, "web.config"));
			return doc;
		}

		/// <summary>
		/// Returns "-" for a missing attribute so absence can be spelled out in expected strings,
		/// as in "http=- https=true". The node itself must not be null.
		/// </summary>
		private static string Attr(XmlNode node, string name)
		{
			XmlAttribute attribute = node.Attributes[name];
			return attribute == null ? "-" : attribute.Value;
		}

		private static XmlNode Service(XmlDocument doc, string name)
		{
			XmlNode service = doc.SelectSingleNode("/configuration/system.serviceModel/services/service[@name='" + name + "']");
			Assert.NotNull(service);
			return service;
		}

		// address|binding|bindingConfiguration of each endpoint, in order.
		private static string Endpoints(XmlNode service)
		{
			List<string> list = new List<string>();
			foreach (XmlNode endpoint in service.SelectNodes("endpoint"))
				list.Add(Attr(endpoint, "address") + "|" + Attr(endpoint, "binding") + "|" + Attr(endpoint, "bindingConfiguration"));
			return string.Join(" ", list.ToArray());
		}

		// name=security mode of each binding of one binding type, in order.
		private static string Bindings(XmlDocument doc, string type)
		{
			List<string> list = new List<string>();
			// Every binding needs a security child element, because Attr on the missing node would
			// throw.
			foreach (XmlNode binding in doc.SelectNodes("/configuration/system.serviceModel/bindings/" + type + "/binding"))
				list.Add(Attr(binding, "name") + "=" + Attr(binding.SelectSingleNode("security"), "mode"));
			return string.Join(" ", list.ToArray());
		}

		// The service behaviour the service points at: its serviceMetadata get switches.
		private static string Metadata(XmlDocument doc, XmlNode service)
		{
			// The behaviour is looked up by the service's behaviorConfiguration, wherever the
			// serviceBehaviors element sits.
			XmlNode behavior = doc.SelectSingleNode("//serviceBehaviors/behavior[@name='" + Attr(service, "behaviorConfiguration") + "']");
			Assert.NotNull(behavior);
			XmlNode metadata = behavior.SelectSingleNode("serviceMetadata");
			return "http=" + Attr(metadata, "httpGetEnabled") + " https=" + Attr(metadata, "httpsGetEnabled");
		}

		/// <summary>
		/// In the Both case the HTTP endpoints come first and the SSL endpoints follow. Each set
		/// keeps its own binding names, and the mex binding follows the scheme, so the SSL set uses
		/// mexHttpsBinding.
		/// </summary>
		[Theory]
		[InlineData("AddSLWCFServiceItem", "http=true https=-",
			"|basicHttpBinding|basicHttpBindingConf mex|mexHttpBinding|- rest|webHttpBinding|webHttpBindingConf",
			"basicHttpBindingConf=None", "webHttpBindingConf=None")]
		[InlineData("AddSLWCFServiceItemSSL", "http=- https=true",
			"|basicHttpBinding|basicHttpBindingConfSSL mex|mexHttpsBinding|- rest|webHttpBinding|webHttpBindingConfSSL",
			"basicHttpBindingConfSSL=Transport", "webHttpBindingConfSSL=Transport")]
		[InlineData("AddSLWCFServiceItemBoth", "http=true https=true",
			"|basicHttpBinding|basicHttpBindingConf mex|mexHttpBinding|- rest|webHttpBinding|webHttpBindingConf |basicHttpBinding|basicHttpBindingConfSSL mex|mexHttpsBinding|- rest|webHttpBinding|webHttpBindingConfSSL",
			"basicHttpBindingConf=None basicHttpBindingConfSSL=Transport", "webHttpBindingConf=None webHttpBindingConfSSL=Transport")]
		public void SilverlightWizard_MergesServiceForSecurityMode(string wizardClass, string metadata, string endpoints, string basicHttp, string webHttp)
		{
			XmlDocument doc = Run(Wcf, wizardClass, EmptyConfig);

			XmlNode service = Service(doc, "Site.Reports");
			Assert.Equal("Site.ReportsBehavior", Attr(service, "behaviorConfiguration"));
			Assert.Equal(metadata, Metadata(doc, service));
			Assert.Equal(endpoints, Endpoints(service));
			Assert.Equal(basicHttp, Bindings(doc, "basicHttpBinding"));
			Assert.Equal(webHttp, Bindings(doc, "webHttpBinding"));
			// The rest endpoint depends on the webBehavior endpoint behaviour that carries
			// webHttp.
			Assert.NotNull(doc.SelectSingleNode("//endpointBehaviors/behavior[@name='webBehavior']/webHttp"));
			Assert.Equal("true", Attr(doc.SelectSingleNode("//serviceHostingEnvironment"), "aspNetCompatibilityEnabled"));
		}

		[Theory]
		[InlineData("AddWebWCFServiceItem", "http=true https=-",
			"|wsHttpBinding|wsHttpBindingConf mex|mexHttpBinding|-", "wsHttpBindingConf=None")]
		[InlineData("AddWebWCFServiceItemSSL", "http=- https=true",
			"|wsHttpBinding|wsHttpBindingConfSSL mex|mexHttpsBinding|-", "wsHttpBindingConfSSL=Transport")]
		[InlineData("AddWebWCFServiceItemBoth", "http=true https=true",
			"|wsHttpBinding|wsHttpBindingConf mex|mexHttpBinding|- |wsHttpBinding|wsHttpBindingConfSSL mex|mexHttpsBinding|-",
			"wsHttpBindingConf=None wsHttpBindingConfSSL=Transport")]
		public void WebWizard_MergesServiceForSecurityMode(string wizardClass, string metadata, string endpoints, string wsHttp)
		{
			// No web.config yet: the wizard has the project create one.
			XmlDocument doc = Run(Wcf, wizardClass, null);

			XmlNode service = Service(doc, "Site.Reports");
			Assert.Equal(metadata, Metadata(doc, service));
			Assert.Equal(endpoints, Endpoints(service));
			Assert.Equal(wsHttp, Bindings(doc, "wsHttpBinding"));
			// The web wizard adds no endpoint behaviours at all, because it writes no rest
			// endpoint.
			Assert.Null(doc.SelectSingleNode("//endpointBehaviors"));
		}

		[Theory]
		[InlineData("AddSLWCFServiceItem", "http=true https=-", "mexHttpBinding", "None")]
		[InlineData("AddSLWCFServiceItemSSL", "http=- https=true", "mexHttpsBinding", "Transport")]
		public void SilverlightWizard2008_MergesServiceForSecurityMode(string wizardClass, string metadata, string mexBinding, string mode)
		{
			// The 2008 wizards are tested only with the HTTP and SSL classes; no Both class is
			// exercised for them.
			XmlDocument doc = Run(Wcf2008, wizardClass, EmptyConfig);

			XmlNode service = Service(doc, "Site.Reports");
			Assert.Equal(metadata, Metadata(doc, service));
			Assert.Equal("|basicHttpBinding|basicHttpBindingConf mex|" + mexBinding + "|- rest|webHttpBinding|webHttpBindingConf", Endpoints(service));
			Assert.Equal("basicHttpBindingConf=" + mode, Bindings(doc, "basicHttpBinding"));
			Assert.Equal("webHttpBindingConf=" + mode, Bindings(doc, "webHttpBinding"));
			Assert.NotNull(doc.SelectSingleNode("//endpointBehaviors/behavior[@name='webBehavior']/webHttp"));
		}

		[Theory]
		[InlineData("AddWebWCFServiceItem", "http=true https=-", "mexHttpBinding", "None")]
		[InlineData("AddWebWCFServiceItemSSL", "http=- https=true", "mexHttpsBinding", "Transport")]
		public void WebWizard2008_MergesServiceForSecurityMode(string wizardClass, string metadata, string mexBinding, string mode)
		{
			XmlDocument doc = Run(Wcf2008, wizardClass, EmptyConfig);

			XmlNode service = Service(doc, "Site.Reports");
			Assert.Equal(metadata, Metadata(doc, service));
			Assert.Equal("|wsHttpBinding|wsHttpBindingConf mex|" + mexBinding + "|-", Endpoints(service));
			Assert.Equal("wsHttpBindingConf=" + mode, Bindings(doc, "wsHttpBinding"));
		}

		[Theory]
		[InlineData("AddSLWCFServiceItem", "http=true https=-", "mexHttpBinding", "None", "http://localhost/reportserver/ReportExecution2005.asmx")]
		[InlineData("AddSLWCFServiceItemSSL", "http=- https=true", "mexHttpsBinding", "Transport", "https://localhost/reportserver/ReportExecution2005.asmx")]
		public void ReportingServicesWizard_MergesSectionAndServiceForSecurityMode(string wizardClass, string metadata, string mexBinding, string mode, string url)
		{
			XmlDocument doc = Run(Rs2008, wizardClass, EmptyConfig);

			XmlNode section = doc.SelectSingleNode("/configuration/configSections/section[@name='GarteToServices']");
			Assert.NotNull(section);
			// The type is assembly-qualified, so only the class name up to the comma is checked.
			Assert.StartsWith("GarteTo.ReportingServices.Viewer.Server.ServicesConfigurationSection,", Attr(section, "type"));
			Assert.Equal("On", Attr(doc.SelectSingleNode("/configuration/GarteToServices/LogMode"), "value"));
			// The Type key is the service class followed by the project assembly, here
			// "Site.Reports, Site".
			XmlNode server = doc.SelectSingleNode("/configuration/GarteToServices/Service[@Type='Site.Reports, Site']/MsReportingServer");
			// The URL scheme follows the security mode: http for None and https for Transport.
			Assert.Equal(url, Attr(server, "Url"));
			Assert.NotNull(server.SelectSingleNode("Credentials"));

			XmlNode service = Service(doc, "Site.Reports");
			Assert.Equal(metadata, Metadata(doc, service));
			Assert.Equal("|basicHttpBinding|basicHttpBindingConf mex|" + mexBinding + "|- rest|webHttpBinding|webHttpBindingConf", Endpoints(service));
			Assert.Equal("basicHttpBindingConf=" + mode, Bindings(doc, "basicHttpBinding"));
			Assert.Equal("webHttpBindingConf=" + mode, Bindings(doc, "webHttpBinding"));
		}

		/// <summary>
		/// On a config that already holds a service, the new service joins the same services element,
		/// the existing one stays, a binding of an existing name is not added again, and every
		/// endpoint's bindingConfiguration names a binding of its binding type.
		/// </summary>
		[Theory]
		[InlineData(Wcf, "AddSLWCFServiceItem", "Site.Reports")]
		[InlineData(Wcf, "AddWebWCFServiceItem", "Site.Reports")]
		[InlineData(Wcf2008, "AddSLWCFServiceItem", "Site.Reports")]
		[InlineData(Wcf2008, "AddWebWCFServiceItem", "Site.Reports")]
		[InlineData(Rs2008, "AddSLWCFServiceItem", "Site.Reports")]
		public void Wizard_MergesIntoExistingServiceSection(string assembly, string wizardClass, string serviceName)
		{
			XmlDocument doc = Run(assembly, wizardClass, ConfigWithService);

			// The wizard must merge into the existing system.serviceModel rather than add a second
			// one.
			Assert.Equal(1, doc.SelectNodes("//system.serviceModel").Count);
			XmlNodeList services = doc.SelectNodes("/configuration/system.serviceModel/services/service");
			Assert.Equal(2, services.Count);
			Assert.Equal("Site.Orders", Attr(services[0], "name"));
			Assert.Equal("|basicHttpBinding|basicHttpBindingConf", Endpoints(services[0]));
			Assert.Equal(serviceName, Attr(services[1], "name"));
			// Both behaviours must be present, the existing one and the new service's.
			Assert.Equal(2, doc.SelectNodes("//serviceBehaviors/behavior").Count);

			// The bindings that already exist under the wizards' names are reused, so each binding
			// type still holds exactly one entry.
			Assert.Equal("basicHttpBindingConf=None", Bindings(doc, "basicHttpBinding"));
			Assert.Equal("wsHttpBindingConf=None", Bindings(doc, "wsHttpBinding"));
			// This covers endpoints of both services, so the existing Site.Orders endpoint is
			// checked as well.
			foreach (XmlNode endpoint in doc.SelectNodes("//service/endpoint[@bindingConfiguration]"))
			{
				string path = string.Format("//bindings/{0}/binding[@name='{1}']", Attr(endpoint, "binding"), Attr(endpoint, "bindingConfiguration"));
				Assert.True(doc.SelectSingleNode(path) != null, path);
			}

			// Only the Reporting Services wizard adds configSections, and it must go first under
			// configuration even though other sections are already there. The .NET configuration
			// system rejects the file otherwise.
			XmlNode configSections = doc.SelectSingleNode("//configSections");
			if (configSections != null)
				Assert.Same(doc.DocumentElement.FirstChild, configSections);
		}

		/// <summary>
		/// A named behaviour or binding that is there already, though not first, is not added again,
		/// nor is a second hosting environment.
		/// </summary>
		[Theory]
		[InlineData(Wcf)]
		[InlineData(Wcf2008)]
		[InlineData(Rs2008)]
		public void SilverlightWizard_AddsNoSecondOfANamedElementThatIsNotFirst(string assembly)
		{
			XmlDocument doc = Run(assembly, "AddSLWCFServiceItem", ConfigWithOthersFirst);

			Service(doc, "Site.Reports");
			Assert.Equal(1, doc.SelectNodes("//endpointBehaviors/behavior[@name='webBehavior']").Count);
			Assert.Equal(1, doc.SelectNodes("//serviceHostingEnvironment").Count);
			// The existing "other" binding keeps its place ahead of the name the wizard looks for.
			Assert.Equal("other=None basicHttpBindingConf=None", Bindings(doc, "basicHttpBinding"));
			Assert.Equal("other=None webHttpBindingConf=None", Bindings(doc, "webHttpBinding"));
		}

		/// <summary>
		/// When the project can give no config file, the web wizard drops the update silently: the
		/// item is still added and nothing is written.
		/// </summary>
		[Fact]
		public void WebWizard_WithoutConfigFile_AddsItemWithoutConfig()
		{
			// This folder is never created, so Run is not used here because Run creates its
			// folder.
			string folder = Path.Combine(_root, "Missing");

			TemplateHost.AddItem(Wcf, Wcf + ".AddWebWCFServiceItem", folder, "Site", "Reports");

			// Nothing is written at all, not even the folder.
			Assert.False(Directory.Exists(folder));
		}
	}
}
