/*
 * Pairs an export format string with an ExportMode value.
 */
using Windows.UI.Xaml.Media.Imaging;


namespace GarteTo.WinRT.Viewer.Model
{
    public class ExportParameters
    {
        public string ExportFormat
        {
            get;
            set;
        }

        public ExportMode ExportMode
        {
            get;
            set;
        }
    }
}
