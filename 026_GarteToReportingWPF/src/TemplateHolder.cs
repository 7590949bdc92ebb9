/*
 * Lists where a template can come from: a file, a resource or inline XML, with Unknown when it is
 * not set.
 */
namespace GarteTo.Reporting.WPF
{
    internal enum TemplateHolder
    {
        Unknown,
        File,
        Resource,
        InlineXML
    }
}
