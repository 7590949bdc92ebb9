using System.ComponentModel;

namespace GarteTo.Reporting.MSChart
{
    /// <summary>
    /// Placed on a form beside the report components, it makes the form reference and load this
    /// assembly, so that templates holding a MicrosoftChart find its types when they are read.
    /// </summary>
    [ToolboxItem(true)]
    public class MSChartSupport : Component
    {
        public MSChartSupport()
        {
        }

        public MSChartSupport(IContainer container)
        {
            container.Add(this);
        }
    }
}
