// Stand-in for the rendering extension interface of the Reporting Services report object model
// (Microsoft.ReportingServices.OnDemandReportRendering): what the report server calls on a loaded
// rendering extension.
using System.Collections;
using System.Collections.Specialized;
using Microsoft.ReportingServices.Interfaces;

namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	/// <summary>
	/// A rendering extension: writes a processed report into the streams the server creates.
	/// </summary>
	public interface IRenderingExtension : IExtension
	{
		void GetRenderingResource(CreateAndRegisterStream createAndRegisterStreamCallback, NameValueCollection deviceInfo);

		bool Render(Report report, NameValueCollection reportServerParameters, NameValueCollection deviceInfo,
			NameValueCollection clientCapabilities, ref Hashtable renderProperties, CreateAndRegisterStream createAndRegisterStream);

		bool RenderStream(string streamName, Report report, NameValueCollection reportServerParameters, NameValueCollection deviceInfo,
			NameValueCollection clientCapabilities, ref Hashtable renderProperties, CreateAndRegisterStream createAndRegisterStream);
	}
}
