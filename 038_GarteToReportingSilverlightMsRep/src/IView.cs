namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Represents the interface of view.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Gets layer for content.
        /// </summary>
        Canvas ContentLayer { get; }

        /// <summary>
        /// Gets layer for cursor.
        /// </summary>
        Canvas AdornersLayer { get; }

        /// <summary>
        /// Gets ViewManager.
        /// </summary>
        ViewManager ViewManager { get; }

        /// <summary>
        /// Resets view.
        /// </summary>
        void UpdateView();

        /// <summary>
        /// Gets height and width of view client area.
        /// </summary>
        Size ClientSize { get; }
    }
}
