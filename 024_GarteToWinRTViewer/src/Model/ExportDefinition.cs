using System.ComponentModel;
using GarteTo.WinRT.Viewer.Controls;

using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Describes one export choice: its name, processor, button logo templates, filter string and
    /// image. The constructor takes a ButtonTemplateSet and uses the normal template as a fallback
    /// whenever the hover or pressed template is missing. When logos is null, all three logo
    /// properties stay null. ExportFilter and Image are not set by the constructor and must be
    /// assigned separately.
    /// </summary>
    public class ExportDefinition : INotifyPropertyChanged
    {
        public ExportDefinition(ButtonTemplateSet logos, string name, IExportProcessor exportProcessor)
        {
            if (logos != null)
            {
                LogoNormal = logos.NormalTemplate;
                // Falls back to the normal template, so a set with only a normal template still
                // gives all three button states a template.
                LogoHover = logos.HoverTemplate != null ? logos.HoverTemplate : logos.NormalTemplate;
                LogoPressed = logos.PressedTemplate != null ? logos.PressedTemplate : logos.NormalTemplate;
            }
            Name = name;

            // Stored as given; null is not rejected.
            ExportProcessor = exportProcessor;
        }

        #region public ControlTemplate LogoNormal { get; set; }

        public ControlTemplate LogoNormal
        {
            get;
            set;
        }

        #endregion

        #region public ControlTemplate LogoHover { get; set; }

        public ControlTemplate LogoHover
        {
            get;
            set;
        }

        #endregion

        #region public ControlTemplate LogoPressed { get; set; }

        public ControlTemplate LogoPressed
        {
            get;
            set;
        }

        #endregion

        #region public string Name { get; set; }

        public string Name
        {
            get;
            set;
        }

        #endregion

        #region public string ExportFilter { get; set; }

        public string ExportFilter
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Assigned separately from the constructor; null by default.
        /// </summary>
        public BitmapSource Image { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public IExportProcessor ExportProcessor { get; set; }
    }
}
