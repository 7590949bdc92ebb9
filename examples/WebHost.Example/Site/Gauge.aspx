<%@ Page Language="C#" %>
<%@ Register TagPrefix="gauges" Namespace="GarteTo.Instrumentation.Web" Assembly="GarteTo.Instrumentation.Web" %>
<script runat="server">
	// Shows the gauge of Widget.aspx with its value arc at ?value= degrees; a click on the picture
	// posts back and names the element under it.
	protected void Page_Load(object sender, EventArgs e)
	{
		Holder.Parameters["Value", "SweepAngle"] = Request.QueryString["value"] ?? "180";
	}

	protected void Holder_InstrumentClick(object sender, GarteTo.Instrumentation.Web.InstrumentClickEventArgs args)
	{
		Result.Text = args.Element == null ? "Nothing at " + args.X + ", " + args.Y : "Clicked " + args.Element.Name;
	}
</script>
<html>
<head><title>Gauge</title></head>
<body>
<form runat="server">
<gauges:WidgetHolder ID="Holder" runat="server" ProducerUrl="Widget.aspx" PictureFormat="Png" OnInstrumentClick="Holder_InstrumentClick" />
<p><asp:Label ID="Result" runat="server" /></p>
</form>
</body>
</html>
