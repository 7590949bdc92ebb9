using System;

namespace GarteTo.Reporting.WPF
{
    /// <summary>
    /// A report source that tells when its rendering starts.
    /// </summary>
    public interface INotifyRenderingStarted
    {
        /// <summary>
        /// Occurs when the rendering of the report starts.
        /// </summary>
        event EventHandler RenderingStarted;
    }
}
