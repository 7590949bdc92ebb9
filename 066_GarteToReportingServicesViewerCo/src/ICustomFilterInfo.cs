using System.Drawing;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Interface for custom filter
    /// </summary>
    public interface ICustomFilterInfo
    {
        /// <summary>
        /// Display name
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Image
        /// </summary>
        Image Image { get; }
    }
}
