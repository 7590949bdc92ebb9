using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Wrappers;

namespace GarteTo.Reporting.Rendering
{
	/// <summary>
	/// Records the layout of the page being rendered into the document's PageContent.
	/// </summary>
	public class ContentWrapper
	{
		private Document document;
		private int pageIndex;

		internal ContentWrapper(Document document)
		{
			this.document = document;
		}

		internal int PageIndex
		{
			get { return pageIndex; }
			set { pageIndex = value; }
		}

		private ContentParameters Current
		{
			get
			{
				ContentParameters parameters;
				if (!document.PageContent.TryGetValue(pageIndex, out parameters))
				{
					parameters = new ContentParameters();
					document.PageContent.Add(pageIndex, parameters);
				}
				return parameters;
			}
		}

		/// <summary>
		/// Gets or sets the height of the page header of the current page.
		/// </summary>
		public double PageHeaderSize
		{
			get { return Current.HeaderSize; }
			set { Current.HeaderSize = value; }
		}

		/// <summary>
		/// Gets or sets the top of the page header of the current page.
		/// </summary>
		public double PageHeaderYLocation
		{
			get { return Current.HeaderYLocation; }
			set { Current.HeaderYLocation = value; }
		}

		/// <summary>
		/// Records a header of a data band.
		/// </summary>
		public void AddHeaderMetric(string bandName, Metric metric)
		{
			Add(Current.HeaderMetrics, bandName, metric);
		}

		/// <summary>
		/// Records a footer of a data band.
		/// </summary>
		public void AddFooterMetric(string bandName, Metric metric)
		{
			Add(Current.FooterMetrics, bandName, metric);
		}

		/// <summary>
		/// Records where a band marking a group starts.
		/// </summary>
		public void AddGroupMetadata(string bandName, double offset)
		{
			GroupInfo info = new GroupInfo();
			info.GroupName = bandName;
			info.GroupOffset = offset;
			Current.Groups.Add(info);
		}

		private static void Add(StringMetricListDictionary metrics, string bandName, Metric metric)
		{
			MetricList list;
			if (!metrics.TryGetValue(bandName, out list))
			{
				list = new MetricList();
				metrics.Add(bandName, list);
			}
			list.Add(metric);
		}
	}
}
