using GarteTo.ReportingServices.XamlRendering.ThumbnailModel;

namespace GarteTo.ReportingServices.XamlRendering.ModelWriting
{
    /// <summary>
    /// Measures the height a text box's text needs at its measure width.
    /// </summary>
    public interface ITextBoxMesureTool
    {
        double Mesure(TextBoxReportPageItem element);
    }
}
