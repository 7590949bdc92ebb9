/*
 * Lists the zoom modes: a free Scale, fitting the WholePage, or fitting the PageWidth.
 */
namespace GarteTo.Reporting.WPF.Model
{
    public enum ZoomMode
    {
        Scale,
        WholePage,
        PageWidth
    }
}
