/*
 * Contract for a band that exposes its current data item and its data source.
 */
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	public interface IDataBand
	{
		object DataItem { get; }

		object Source { get; }
	}
}
