using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM.Attributes;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A band placed across other bands; rendered here as a container of its bands.
	/// </summary>
	[ToolboxImage(typeof(CrossBand))]
	[RibbonTreeImage("InsertCrossBand16")]
	public class CrossBand : RegularBand
	{
	}
}
