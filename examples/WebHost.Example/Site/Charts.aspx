<%@ Page Language="C#" %>
<%@ Register TagPrefix="charts" Namespace="GarteTo.Charts.Web" Assembly="GarteTo.Charts.Web" %>
<script runat="server">
	// The sales chart of Instruments/Sales.xml in a chart viewer and a dashboard viewer; each
	// picture is served from the page cache at this page's ?image_guid=.
	protected void Page_PreInit(object sender, EventArgs e)
	{
		string file = Server.MapPath("Instruments/Sales.xml");
		ChartViewer.Chart = (GarteTo.Charts.Chart)GarteTo.Instrumentation.Model.Instrument.Read(file);
		DashboardViewer.Chart = (GarteTo.Charts.Chart)GarteTo.Instrumentation.Model.Instrument.Read(file);
	}
</script>
<html>
<head><title>Charts</title></head>
<body>
<charts:WebChartViewer ID="ChartViewer" runat="server" PictureFormat="Png" />
<charts:WebDashboardViewer ID="DashboardViewer" runat="server" PictureFormat="Svg" Width="480" Height="320" />
</body>
</html>
