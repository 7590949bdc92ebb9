/*
 * Maps a coordinate value to its normalized form for export tracing.
 */
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.Export.Tracing
{
	public interface ICoordinatesNormalizer
	{
		double Normalize(double value);
	}
}
