<%@ Page Language="C#" %>
<%@ Import Namespace="GarteTo.Reporting.DOM" %>
<script runat="server">
	// Keeps the rendered orders report in the ASP.NET page cache of GarteTo.Reporting.Web under ?key=
	// (default "orders"): ?do=put renders and stores it, ?do=remove drops it; each request reads it.
	protected void Page_Load(object sender, EventArgs e)
	{
		GarteTo.Reporting.Web.Cache cache = new GarteTo.Reporting.Web.Cache.PageCache();
		string key = Request.QueryString["key"] ?? "orders";
		if (Request.QueryString["do"] == "put")
			cache.Insert(this, key, WebHost.Example.ReportServiceController.CreateReportManager().Reports[0].RenderDocument(), TimeSpan.FromMinutes(10));
		else if (Request.QueryString["do"] == "remove")
			cache.Remove(this, key);
		Document document = (Document)cache.Get(this, key);
		Result.Text = document == null ? "Nothing is cached under " + key + "."
			: "Cached under " + key + ": " + document.Title + ", " + document.Pages.Count + " pages.";
	}
</script>
<html>
<head><title>Page cache</title></head>
<body><asp:Label ID="Result" runat="server" /></body>
</html>
