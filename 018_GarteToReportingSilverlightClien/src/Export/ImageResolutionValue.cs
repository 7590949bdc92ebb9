/*
 * Wraps an integer resolution value in an object whose ToString returns only that number, so
 * anything that shows the object as text shows, for example, "300" for a value of 300.
 */
using System.Windows;
using System.Windows.Resources;
using GarteTo.Reporting.Silverlight.Client.Extenders;
using GarteTo.Reporting.Silverlight.Client.ReportService;
using FontStyle = System.Windows.FontStyle;
using Image = System.Windows.Controls.Image;
using ListBox = System.Windows.Controls.ListBox;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace GarteTo.Reporting.Silverlight.Client.Export
{
	internal class ImageResolutionValue
	{
		public int ResolutionValue { get; set; }
		
		public ImageResolutionValue(int value)
		{
			ResolutionValue = value;
		}

		public override string ToString()
		{
			return ResolutionValue.ToString();
		}
	}
}
