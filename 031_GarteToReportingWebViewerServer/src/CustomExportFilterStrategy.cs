/*
 * Wraps a filter created by a registered export filter factory whose format matches the requested
 * one, covering formats that have no dedicated strategy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.WebViewer.Server.Export.Html;
using GarteTo.Reporting.WebViewer.Model;

namespace GarteTo.Reporting.WebViewer.Server
{

    /// <summary>
    /// An internal class -built-in export filter descriptor
    /// </summary>
    class CustomExportFilterStrategy : BaseExportFilterStrategy
    {
        private CustomExportFilterStrategy(ExportFilter filter)
        {
            this.exportFilter = filter;
        }


        /// <summary>
        /// Creates CustomExportFilterStrategy object, which corresponds to the export format
        /// </summary>
        /// <param name="format">output format</param>
        /// <returns>new CustomExportFilterStrategy instance</returns>
        public static CustomExportFilterStrategy CreateAdditionalFilter(string format)
        {
            // Formats are compared through ToLower, so "PDF" and "pdf" match the same factory.
            IEnumerable<GarteTo.Reporting.Export.ExportFilterFactory> exportFilterFactories = ExportFilter.ExportFilters.OfType<GarteTo.Reporting.Export.ExportFilterFactory>().Where(ef => ef.GetFilterFormat().ToLower().Equals(format.ToLower()));
            if (exportFilterFactories!=null && exportFilterFactories.Count()>0)
            {
                // When several factories report the same format, the first one found in
                // ExportFilter.ExportFilters is used.
                var fact = exportFilterFactories.First();
                var filter = fact.CreateFilter();
                return new CustomExportFilterStrategy(filter);
            }
            

            // With no match the result is null, and ExportFilterFactory.CreateExportFilter passes
            // that null back unchanged.
            return null;
        }
    }
}
