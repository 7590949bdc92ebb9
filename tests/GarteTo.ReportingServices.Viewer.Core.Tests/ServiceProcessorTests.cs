using System.Collections.Generic;
using System.Net;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using ReportServer;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.Core.Tests
{
	/// <summary>
	/// The processor as a viewer that talks to the report server itself (the WPF viewer's local mode) runs it.
	/// </summary>
	public class ServiceProcessorTests
	{
		/// <summary>
		/// Keeps documents and executions in an in-memory dictionary and serves as its own
		/// parameters storage.
		/// </summary>
		private class LocalProcessor : ServiceProcessor, IParametersStorage
		{
			private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();
			private readonly string _url;

			public LocalProcessor(string url)
			{
				_url = url;
			}

			public Cookie AuthenticationCookie { get; set; }

			protected override bool CheckIsTrialLicence()
			{
				return true;
			}

			protected override ReportingServicesConnectionSettings GetServiceSettings()
			{
				return new ReportingServicesConnectionSettings { SerivceUrl = _url, Timeout = 10000 };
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

			/// <summary>
			/// Exposes the protected lookup so the test can pass the cached execution back. It
			/// returns null for an unknown id.
			/// </summary>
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
			using (ReportServerListener server = ReportServerListener.Start())
			{
				LocalProcessor processor = new LocalProcessor(server.Url);

				string id;
				DocumentInfo info = processor.GetDocumentInfoFullRequest(new FullRequestParameters { ReportName = "/Sales/Summary", XamlTargetClient = "WPF" }, out id);
				Assert.Equal("Summary", info.Title);
				Assert.Equal(2, info.PagesSizes.Length);
				// The page is served from what the first request cached, so the server has
				// rendered only once.
				Assert.Equal(1, processor.GetPageInfo(id, null, 1, processor.Execution(id)).PageNumber);
				Assert.Equal(1, server.Count("Render"));

				// A toggle changes the report, so the next document info request has to render
				// again.
				Assert.True(processor.ToggleItem(id, "DetailsToggle"));
				processor.GetDocumentInfo(id, null, processor.Execution(id));
				Assert.Equal(2, server.Count("Render"));
			}
		}
	}
}
