/*
 * Gives an export format's name: the Name of the SpecificName attribute on the enum member if it
 * has one, otherwise the member name in lower case.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    static class ExportFormatExtensions
    {
        public static string GetName(this ExportFormat item)
        {
            var attribute = SpecificNameAttribute.GetAttribute(item);
            if (attribute != null)
            {
                return attribute.Name;
            }

            return System.Enum.GetName(typeof(ExportFormat), item).ToLower();
        }
    }
}
