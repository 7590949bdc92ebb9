namespace GarteTo.ReportingServices.XamlRendering
{
	/// <summary>
	/// A position on the page, in pixels.
	/// </summary>
	public class CellInfo
	{
		public CellInfo(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; private set; }

		public double Y { get; private set; }
	}
}
