/*
 * Holds Excel export settings as private fields with get/set methods and writes the page range,
 * the page-per-sheet flag, the accuracy and the no-page-breaks flag into a query fragment for the
 * export request.
 */
namespace GarteTo.Reporting.WebViewer.Client.Export
{
    public class ExcelExportOptions : ExportOptions
    {
        private bool _withoutPageBreaks;
        private bool _pagePerSheet;
        private bool _documentOnSheet;
        private float _accuracy;

        public bool GetWithoutPageBreaks()
        {
            return _withoutPageBreaks;
        }

        public void SetWithoutPageBreaks(bool withoutPageBreaksValue)
        {
            _withoutPageBreaks = withoutPageBreaksValue;
        }

        public bool GetPagePerSheet()
        {
            return _pagePerSheet;
        }

        public void SetPagePerSheet(bool pagePerSheetValue)
        {
            _pagePerSheet = pagePerSheetValue;
        }

        public bool GetDocumentOnSheet()
        {
            return _documentOnSheet;
        }

        public void SetDocumentOnSheet(bool documentOnSheetValue)
        {
            _documentOnSheet = documentOnSheetValue;
        }

        public float GetAccuracy()
        {
            return _accuracy;
        }

        public void SetAccuracy(float accuracyValue)
        {
            _accuracy = accuracyValue;
        }

        public override string GetPagesRange()
        {
            return base.GetPagesRange();
        }

        public override void SetPagesRange(string pagesRangeValue)
        {
            base.SetPagesRange(pagesRangeValue);
        }

        public override string GetRequestParameters()
        {
            // em is written as 1 or 0, but pb comes from the bool itself; for example, range
            // "1-3", page per sheet on and accuracy 0.5 give "pr=1-3&em=1&ac=0.5&pb=" followed by
            // the bool's text.
            return string.Format("pr={0}&em={1}&ac={2}&pb={3}", _pagesRange, _pagePerSheet ? 1 : 0, _accuracy, _withoutPageBreaks);
        }
    }
}
