using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Base class of the bands the engine renders on every new page.
	/// </summary>
	public class PageBand : BandBase, IRegularBand
	{
		private PageBandMode pageMode = PageBandMode.AllPages;

		/// <summary>
		/// Gets or sets on which pages the band is printed.
		/// </summary>
		[XSerializable]
		[DefaultValue(PageBandMode.AllPages)]
		[Category("Render")]
		[LocalizableDescription("Reporting.Descriptions", "PageBand.PageMode", "Indicates on which pages the band is printed.")]
		public PageBandMode PageMode
		{
			get { return pageMode; }
			set { pageMode = value; }
		}

		/// <summary>
		/// The band is printed on the pages its PageMode names.
		/// </summary>
		public override bool CheckConditions()
		{
			int number = Engine.PageNumber;
			if (pageMode == PageBandMode.OddPages)
				return number % 2 == 1;
			if (pageMode == PageBandMode.EvenPages)
				return number % 2 == 0;
			return true;
		}

		/// <summary>
		/// A page band always fits the page it is rendered on.
		/// </summary>
		protected override bool NeedsNewPage()
		{
			return false;
		}

		/// <summary>
		/// Page bands are placed on pages, not in other bands.
		/// </summary>
		public override bool IsValidParent(ReportControl control)
		{
			return control is Page;
		}

		/// <summary>
		/// Page bands hold visual controls.
		/// </summary>
		public override bool IsValidChild(ReportControl c)
		{
			return c is VisualControl;
		}
	}
}
