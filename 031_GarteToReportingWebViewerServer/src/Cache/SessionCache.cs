using System.Web;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;
using GarteTo.Reporting.WebViewer.Server.Cache;

namespace GarteTo.Reporting.WebViewer.Server.Cache
{
    /// <summary>
    /// Represents cache of report documents and pages, based on user session
    /// </summary>
    public class SessionCache : IReportCache
    {
        /// <summary>
        /// Adds document to cache
        /// </summary>
        /// <param name="key">Document ID</param>
        /// <param name="value">Document object</param>
        /// <param name="parameters">Optional parameters. They are not used here.</param>
        public virtual void AddDocumentToCache(string key, Document value, params object[] parameters)
        {
            // Entries live as long as the user session and are visible only to that user. This
            // needs session state to be enabled for the request.
            HttpContext.Current.Session[key] = value;
        }

        /// <summary>
        /// Retrieves document from the cache by the specified document id
        /// </summary>
        /// <param name="key">Document ID</param>
        /// <returns>Document object</returns>
        public virtual object GetDocumentFromCache(string key)
        {
            // Returns null when the key is absent or the session has been reset.
            return HttpContext.Current.Session[key];
        }

        /// <summary>
        /// Adds а page to cache
        /// </summary>
        /// <param name="key">page id</param>
        /// <param name="value">object to add in cache</param>
        /// <param name="parameters">Optional parameters. They are not used here</param>
        public virtual void AddPageToCache(string key, PageInfoModel value, params object[] parameters)
        {
            // Pages have no link to their document here, so they stay until the session ends.
            HttpContext.Current.Session[key] = value;
        }

        /// <summary>
        /// Gets а page from the cache by the specified page id.
        /// </summary>
        /// <param name="key">page id</param>
        /// <returns>PageInfoModel object</returns>
        public virtual object GetPageFromCache(string key)
        {
            return HttpContext.Current.Session[key];
        }
    }
}
