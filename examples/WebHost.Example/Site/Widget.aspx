<%@ Page Language="C#" %>
<%@ Register TagPrefix="gauges" Namespace="GarteTo.Instrumentation.Web" Assembly="GarteTo.Instrumentation.Web" %>
<script runat="server">
	// The producer answers this page's query string with the gauge of Instruments/Gauge.xml:
	// ?format=png|jpeg|gif|bmp|svg|flash|xml&quality=75&Element.Property=value.
	protected void Page_PreInit(object sender, EventArgs e)
	{
		Producer.Instrument = GarteTo.Instrumentation.Model.Instrument.Read(Server.MapPath("Instruments/Gauge.xml"));
	}
</script>
<gauges:WidgetProducer ID="Producer" runat="server" />
