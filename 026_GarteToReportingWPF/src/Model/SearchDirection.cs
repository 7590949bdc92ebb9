/*
 * Sets which way a text search moves through the document, Forward or Backward.
 */
namespace GarteTo.Reporting.WPF.Model
{
    public enum SearchDirection
    {
        Forward,
        Backward
    }
}
