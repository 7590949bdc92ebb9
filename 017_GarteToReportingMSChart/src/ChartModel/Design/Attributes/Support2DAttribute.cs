using System;

namespace GarteTo.Reporting.MSChart.ChartModel.Design.Attributes
{
    /// <summary>
    /// Marks a custom property that applies to series drawn in a 2D chart area. The extender's type
    /// converter filters the property grid by this marker.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class Support2DAttribute : Attribute
    {
    }
}
