using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Base class of the bands that repeat their sections over data: data bands and group bands.
	/// </summary>
	public class DataBandBase : RegularBand, IDataBand
	{
		private object dataItem;
		private object source;

		/// <summary>
		/// Gets the record the band is rendering.
		/// </summary>
		[Browsable(false)]
		public object DataItem
		{
			get { return dataItem; }
		}

		/// <summary>
		/// Gets the data the band renders.
		/// </summary>
		[Browsable(false)]
		public object Source
		{
			get { return source; }
		}

		internal void SetData(object source, object dataItem)
		{
			this.source = source;
			this.dataItem = dataItem;
		}

		/// <summary>
		/// Sections, group bands and nested data bands may be placed into a data band.
		/// </summary>
		public override bool IsValidChild(ReportControl c)
		{
			return c is RegularBandBase || c is VisualControl;
		}
	}
}
