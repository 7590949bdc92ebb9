using System;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.Infrastructure;
using GarteTo.ReportingServices.XamlRendering.XamlAdapters;

namespace GarteTo.ReportingServices.XamlRendering
{
	/// <summary>
	/// Starts the extension for the report server that loaded it. From version 10.50 on the installer puts
	/// the R2 assembly beside this one: its manager registers the analyzers of that version and its adapter
	/// factory serves the items that version added (maps). A 10.0 server gets this assembly's own.
	/// </summary>
	public class RenderingExtensionManager : IRenderingExtensionManager
	{
		private const string R2Assembly = "GarteTo.ReportingServices.XamlRendering.R2";

		/// <summary>
		/// Makes the adapters of the report items this assembly does not write itself.
		/// </summary>
		public static IAdapterFactory AdapterFactory { get; private set; }

		public void Init()
		{
			Type manager = Type.GetType("GarteTo.ReportingServices.XamlRendering.R2.RenderingExtensionManager, " + R2Assembly);
			if (manager == null)
			{
				Analyzers.SetPageBreakAnalyzer(new LocationAnalyzer());
				AdapterFactory = new NullAdapterFactory();
				return;
			}
			((IRenderingExtensionManager)Activator.CreateInstance(manager)).Init();
			AdapterFactory = (IAdapterFactory)Activator.CreateInstance(Type.GetType("GarteTo.ReportingServices.XamlRendering.XamlAdapters.FactoryAdapter, " + R2Assembly, true));
		}

		/// <summary>
		/// Page breaks of 10.0, which can not be disabled.
		/// </summary>
		private class LocationAnalyzer : IPageBreakAnalyzer
		{
			public PageBreakLocation Analyze(PageBreak pageBreak)
			{
				return pageBreak == null ? PageBreakLocation.None : pageBreak.BreakLocation;
			}
		}

		private class NullAdapterFactory : IAdapterFactory
		{
			public ReportItemAdapter CreateReportItemAdapter(ReportItem item)
			{
				return new NullXamlAdapter();
			}
		}
	}
}
