/*
 * Empty Control subclass whose look comes entirely from the style or template applied to it.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using System.Windows.Controls;

    public class Separator : Control
    {
    }
}
