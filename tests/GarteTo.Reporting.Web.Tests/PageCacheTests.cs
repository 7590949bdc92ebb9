using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace GarteTo.Reporting.Web.Tests
{
	/// <summary>
	/// The page cache of the rendered reports, used by an ASP.NET page that an ASP.NET host serves: what one
	/// request stores, the next one reads, until a request removes it.
	/// </summary>
	public class PageCacheTests
	{
		private const string PageText =
			"<%@ Page Language=\"C#\" %>\n" +
			"<script runat=\"server\">\n" +
			"protected void Page_Load(object sender, EventArgs e)\n" +
			"{\n" +
			"	GarteTo.Reporting.Web.Cache cache = new GarteTo.Reporting.Web.Cache.PageCache();\n" +
			"	string key = Request.QueryString[\"key\"];\n" +
			"	if (Request.QueryString[\"do\"] == \"put\")\n" +
			"		cache.Insert(this, key, Request.QueryString[\"value\"], TimeSpan.FromMinutes(5));\n" +
			"	if (Request.QueryString[\"do\"] == \"remove\")\n" +
			"		cache.Remove(this, key);\n" +
			"	Response.Write(\"[\" + cache.Get(this, key) + \"]\");\n" +
			"}\n" +
			"</script>\n";

		/// <summary>
		/// Serves the requests inside the ASP.NET application domain of the site.
		/// </summary>
		public class PageHost : MarshalByRefObject
		{
			public string Get(string page, string query)
			{
				StringWriter writer = new StringWriter();
				HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, query, writer));
				return writer.ToString().Trim();
			}
		}

		[Fact]
		public void ReportStaysInThePageCacheBetweenRequestsUntilRemoved()
		{
			string site = Path.Combine(Path.GetTempPath(), "reportingweb_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(site, "bin"));
			File.WriteAllText(Path.Combine(site, "Default.aspx"), PageText);
			foreach (Type type in new Type[] { typeof(GarteTo.Reporting.Web.Cache), typeof(PageHost) })
				File.Copy(type.Assembly.Location, Path.Combine(site, "bin", Path.GetFileName(type.Assembly.Location)));

			PageHost host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", site);
			Assert.Equal("[]", host.Get("Default.aspx", "key=report1"));
			Assert.Equal("[42 pages]", host.Get("Default.aspx", "key=report1&do=put&value=42%20pages"));
			Assert.Equal("[42 pages]", host.Get("Default.aspx", "key=report1"));
			Assert.Equal("[]", host.Get("Default.aspx", "key=report1&do=remove"));
			Assert.Equal("[]", host.Get("Default.aspx", "key=report1"));
		}
	}
}
