using System;

namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{

    /// <summary>
    /// Export format helper
    /// </summary>
    internal static class ExportFormatExtensions
    {
        /// <summary>
        /// Gets the format name
        /// </summary>
        /// <param name="item">Format item</param>
        /// <returns>Name</returns>
        public static string GetName(this ExportFormat item)
        {
            SpecificNameAttribute att = SpecificNameAttribute.GetAttribute(item);

            if (att != null)
            {
                return att.Name;
            }

            // Fields without a SpecificName attribute fall back to the enum member name in lower
            // case, e.g. a member Abc gives "abc".
            return Enum.GetName(typeof(ExportFormat), item).ToLower();
        }
    }
}
