/*
 * Holds the aggregate functions that make up a page total.
 */
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.DOM
{
    internal class PageTotal
    {
        public IAggregateFunction[] Funcs;
    }
}
