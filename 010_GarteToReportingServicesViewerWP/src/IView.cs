using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.WPF.Extenders;
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Formats marked with SpecificName use that string as their export name. The others carry no
    /// attribute.
    /// </summary>
    public enum ExportFormat
    {
        Word,       
        Excel,      
        Pdf,        
        [SpecificName("html4.0")]Html,
        Image,      
        Xml,        
        Csv,        
        Mhtml,      
        Rtf,        
        Xps,
        [SpecificName("excelopenxml")]OpenXMLExcel,
        [SpecificName("wordopenxml")]OpenXMLWord
    }

    /// <summary>
    /// Интерфейс наблюдателя за моделью
    /// </summary>
    public interface IView
    {
        Canvas ContentLayer { get; }
        Canvas AdornersLayer { get; }
        ViewManager ViewManager { get; }
        void UpdateView();
       
        /// <summary>
        /// Gets size of client zone with scrollbars
        /// </summary>
        Size ClientSize { get; }
       
        /// <summary>
        /// The buffer lengths give how many pages are kept before and after the current one when
        /// the page buffer is on.
        /// </summary>
        bool UsePageBuffer { get; set; }
        int PageBufferLengthAfter { get; set; }
        int PageBufferLengthBefore { get; set; }
    }
}
