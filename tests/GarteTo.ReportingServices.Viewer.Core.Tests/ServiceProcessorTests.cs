using System.Collections.Generic;
using System.Net;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.Viewer.Server.Tests;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.Core.Tests
{
	/// <summary>
	/// The processor as a viewer that talks to the report server itself (the WPF viewer's local mode) runs it.
	/// </summary>
	public class ServiceProcessorTests
	{
		private const string Prefix = "http://127.0.0.1:18767/ReportServer/";

		private class LocalProcessor : ServiceProcessor, IParametersStorage
		{
			private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();

			public Cookie AuthenticationCookie { get; set; }

			protected override bool CheckIsTrialLicence()
			{
				return true;
			}

			protected override ReportingServicesConnectionSettings GetServiceSettings()
			{
				return new ReportingServicesConnectionSettings { SerivceUrl = Prefix + "ReportExecution2005.asmx", Timeout = 10000 };
			}

			protected override IParametersStorage GetParametersStorage()
			{
				return this;
			}

			protected override Document GetDocumentFromCache(string id)
			{
				object value;
				return _cache.TryGetValue(id, out value) ? (Document)value : null;
			}

			public ExecutionCacheObject Execution(string id)
			{
				return GetExecutionFromCache(id);
			}

			protected override ExecutionCacheObject GetExecutionFromCache(string id)
			{
				object value;
				return _cache.TryGetValue(id, out value) ? (ExecutionCacheObject)value : null;
			}

			protected override void ReplaceDocumentInCache(string id, Document document)
			{
				_cache[id] = document;
			}

			protected override void ReplaceExecutionInCache(string id, ExecutionCacheObject executionInfo)
			{
				_cache[id] = executionInfo;
			}
		}

		[Fact]
		public void FullRequestRendersOnceAndAToggleRendersAnew()
		{
			using (ReportServerListener server = new ReportServerListener(Prefix))
			{
				DocumentEx document = new DocumentEx("Sales", 816f, 1056f);
				document.Pages[1] = new PageInfoEx { DocumentId = document.DocumentId, PageNumber = 1, XamlPage = new byte[] { 60, 47, 62 } };
				server.Document = document;
				LocalProcessor processor = new LocalProcessor();

				string id;
				DocumentInfo info = processor.GetDocumentInfoFullRequest(new FullRequestParameters { ReportName = "/Sales", XamlTargetClient = "WPF" }, out id);
				Assert.Equal("Sales", info.Title);
				Assert.Equal(1, processor.GetPageInfo(id, null, 1, processor.Execution(id)).PageNumber);
				Assert.Equal(1, server.Count("Render"));

				Assert.True(processor.ToggleItem(id, "toggle1"));
				processor.GetDocumentInfo(id, null, processor.Execution(id));
				Assert.Equal(2, server.Count("Render"));
			}
		}
	}
}
