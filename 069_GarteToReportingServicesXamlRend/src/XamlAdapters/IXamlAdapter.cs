/*
 * Declares a contract for items written out as XAML, with a check against a Context, visibility,
 * size and page-break queries, and a Write that takes a XamlWriter and a ModelWriter.
 */
using GarteTo.ReportingServices.XamlRendering.ModelWriting;

using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
    public interface IXamlAdapter
    {
        /// <summary>
        /// Takes the same Context type that Write receives.
        /// </summary>
        bool CanWrite ( Context context );
        bool IsVisible { get; }
        void Write ( XamlWriter writer, GarteTo.ReportingServices.XamlRendering.ModelWriting.ModelWriter modelWriter, Context context );
        PageBreakLocation GetPageBreak ();
        ReportSize Height { get; }
        ReportSize Width { get; }
    }

    public enum PageSectionAdapterType
    {
        Header,
        Body,
        Footer
    }
}
