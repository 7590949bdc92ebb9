using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Instrumentation.Model;
using Xunit;

namespace GarteTo.Charts.Tests
{
	/// <summary>
	/// The WinForms chart viewer, with the chart the designer gives it as its ChartStream.
	/// </summary>
	public class ChartViewerTests
	{
		[Fact]
		public void ViewerDrawsTheChartOfItsStreamAboveTheToolBar()
		{
			ChartViewer designed = new ChartViewer();
			GarteTo.Instrumentation.Model.Rectangle bar = new GarteTo.Instrumentation.Model.Rectangle();
			bar.Name = "Bar";
			bar.Center = new Vector(150, 150);
			bar.Size = new Vector(300, 300);
			bar.Fill = new SolidFill(Color.Red);
			designed.Chart.Elements.Add(bar);

			ChartViewer viewer = new ChartViewer();
			viewer.Size = new Size(300, 200);
			viewer.ChartStream = designed.ChartStream;
			using (Bitmap bitmap = new Bitmap(300, 200))
			{
				viewer.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 300, 200));

				Assert.Equal(200 - viewer.ToolBar.Height, viewer.ChartRectangle.Height);
				Assert.Same(viewer, viewer.Chart.DataContext);
				// The bar is 300 units (96 pixels) square at the top left.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(48, 48).ToArgb());
				Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(150, 48).ToArgb());
			}
		}
	}
}
