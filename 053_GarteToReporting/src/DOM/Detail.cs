using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// The section of a data band rendered once for every record.
	/// </summary>
	[ToolboxImage(typeof(Detail))]
	[RibbonTreeImage("InsertDetail16")]
	public class Detail : DetailBase
	{
		/// <summary>
		/// Details render between the headers and the footers.
		/// </summary>
		public override int SortPriority
		{
			get { return 500; }
		}
	}
}
