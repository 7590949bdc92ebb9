using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM.Wrappers
{
	/// <summary>
	/// The layout of one rendered page: its page header and where the headers, footers and groups
	/// of the data bands were placed.
	/// </summary>
	public class ContentParameters
	{
		private StringMetricListDictionary headerMetrics = new StringMetricListDictionary();
		private StringMetricListDictionary footerMetrics = new StringMetricListDictionary();
		private GroupsMetadata groups = new GroupsMetadata();

		/// <summary>Gets or sets the height of the page header.</summary>
		[XSerializable]
		[DefaultValue(0.0)]
		public double HeaderSize { get; set; }

		/// <summary>Gets or sets the top of the page header.</summary>
		[XSerializable]
		[DefaultValue(0.0)]
		public double HeaderYLocation { get; set; }

		/// <summary>Gets the headers of each data band by band name.</summary>
		[XSerializable]
		public StringMetricListDictionary HeaderMetrics
		{
			get { return headerMetrics; }
		}

		/// <summary>Gets the footers of each data band by band name.</summary>
		[XSerializable]
		public StringMetricListDictionary FooterMetrics
		{
			get { return footerMetrics; }
		}

		/// <summary>Gets where the bands marking groups start.</summary>
		[XSerializable]
		public GroupsMetadata Groups
		{
			get { return groups; }
		}
	}
}
