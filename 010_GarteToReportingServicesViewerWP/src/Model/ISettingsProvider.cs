using System.Collections.Generic;
using System.Net;
using System.Windows;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF.Model
{
    /// <summary>
    /// Interface of server for settings transfering
    /// </summary>
    public interface ISettingsProvider
    {
        /// <summary>
        /// Connection and display settings the viewer reads from a settings source.
        /// </summary>
        string ServiceUrl { get; }
        /// <summary>
        /// Gets service-side credentials
        /// </summary>
        ICredentials Credentials { get; }
        /// <summary>
        /// The unit of the timeout is not fixed here.
        /// </summary>
        int Timeout { get; }
        ThumbnailSize ThumbnailSize { get;}
        List<ICustomFilterInfo> CustomFilters { get;}
    }
}
