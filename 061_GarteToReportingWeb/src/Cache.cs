using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.Caching;

namespace GarteTo.Reporting.Web
{
    /// <summary>
    /// The base oblect for storing rendered reports.
    /// </summary>
    public abstract class Cache
    {
        /// <summary>
        /// When implemented in a derived class, inserts the object into the cache.
        /// </summary>
        /// <param name="page">A page to use for obtaining an underlying cache object.</param>
        /// <param name="key">The report identifier.</param>
        /// <param name="value">The object containing the report data.</param>
        /// <param name="timeout">The sliding expiration.</param>
        public abstract void Insert(Page page, string key, object value, TimeSpan timeout);

        /// <summary>
        /// When implemented in a derived class, inserts the object into the cache and specifies the expiration policy and
        /// dependencies for cached items.
        /// </summary>
        /// <param name="page">A page to use for obtaining an underlying cache object.</param>
        /// <param name="key">The report identifier.</param>
        /// <param name="value">The object containing the report data.</param>
        /// <param name="dependency">An object of type CacheDependency.</param>
        /// <param name="timeout">The sliding expiration.</param>
        public abstract void Insert(Page page, string key, object value, CacheDependency dependency, TimeSpan timeout);

        /// <summary>
        /// When implemented in a derived class, gets the object from the cache.
        /// </summary>
        /// <param name="page">A page to use for obtaining an underlying cache object.</param>
        /// <param name="key">The report identifier.</param>
        /// <returns>The object containing the report.</returns>
        public abstract object Get(Page page, string key);

        /// <summary>
        /// When implemented in a derived class, removes the object from the cache.
        /// </summary>
        /// <param name="page">A page to use for obtaining an underlying cache object.</param>
        /// <param name="key">The report identifier.</param>
        public abstract void Remove(Page page, string key);

        /// <summary>
        /// The private constructor means only types nested inside Cache can derive from it, so
        /// PageCache is the only implementation that can exist; adding another storage kind means
        /// adding another nested class here.
        /// </summary>
        private Cache()
        {
        }

        /// <summary>
        /// Implements the standart ASP.NET page cache.
        /// </summary>
        public class PageCache : Cache
        {
            /// <summary>
            /// Constructs the instance of the <see cref="PageCache" /> object.
            /// </summary>
            public PageCache()
            {
            }

            /// <summary>
            /// Inserts the object into the cache.
            /// </summary>
            /// <param name="page">A page to use for obtaining an underlying cache object.</param>
            /// <param name="key">The report identifier.</param>
            /// <param name="value">The object containing the report data.</param>
            /// <param name="timeout">The sliding expiration.</param>
            public override void Insert(Page page, string key, object value, TimeSpan timeout)
            {
                // Entries never expire at a fixed time; each read within the timeout pushes expiry
                // further out, so a report viewed every few minutes can stay cached indefinitely.
                // Insert replaces any entry already stored under the same key rather than failing
                // on a duplicate.
                page.Cache.Insert(key, value, null, System.Web.Caching.Cache.NoAbsoluteExpiration, timeout);
            }

            /// <summary>
            /// Inserts the object into the cache and specifies the expiration policy and
            /// dependencies for cached items.
            /// </summary>
            /// <param name="page">A page to use for obtaining an underlying cache object.</param>
            /// <param name="key">The report identifier.</param>
            /// <param name="value">The object containing the report data.</param>
            /// <param name="dependency">An object of type CacheDependency.</param>
            /// <param name="timeout">The sliding expiration.</param>
            public override void Insert(Page page, string key, object value, CacheDependency dependency, TimeSpan timeout)
            {
                // Same policy as the other overload, but the entry is also dropped as soon as the
                // dependency changes, whichever happens first. Passing null here behaves like the
                // overload without a dependency.
                page.Cache.Insert(key, value, dependency, System.Web.Caching.Cache.NoAbsoluteExpiration, timeout);
            }

            /// <summary>
            /// Gets the object from the cache.
            /// </summary>
            /// <param name="page">A page to use for obtaining an underlying cache object.</param>
            /// <param name="key">The report identifier.</param>
            /// <returns>The object containing the report.</returns>
            public override object Get(Page page, string key)
            {
                // Returns null both when the key was never stored and when the entry has expired
                // or been evicted, so callers must be ready to rebuild the report on null.
                return page.Cache.Get(key);
            }

            /// <summary>
            /// Removes the object from the cache.
            /// </summary>
            /// <param name="page">A page to use for obtaining an underlying cache object.</param>
            /// <param name="key">The report identifier.</param>
            public override void Remove(Page page, string key)
            {
                // Removing a key that is not present does nothing, so this can be called without
                // checking first.
                page.Cache.Remove(key);
            }
        }
    }
}
