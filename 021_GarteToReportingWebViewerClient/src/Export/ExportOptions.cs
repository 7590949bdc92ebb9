/*
 * Base export settings: keeps the page range shared by the formats and, unless a subclass
 * overrides it, sends only "pr=" followed by that range.
 */
namespace GarteTo.Reporting.WebViewer.Client.Export
{
    public class ExportOptions
    {
        protected string _pagesRange;

        public virtual string GetPagesRange()
        {
            return _pagesRange;
        }

        public virtual void SetPagesRange(string pagesRangeValue)
        {
            _pagesRange = pagesRangeValue;
        }

        public virtual string GetRequestParameters()
        {
            return string.Format("pr={0}", _pagesRange);
        }
    }
}
