/*
 * Holds Excel Open XML export settings and builds the query fragment sent with the export request.
 * The sheet-splitting mode is stored as a SheetSplittingOptions value but read and written by
 * callers as one of three names, which the getter and setter translate both ways. The two flags
 * are sent as 1 or 0, and the numbers are sent as they were set.
 */
namespace GarteTo.Reporting.WebViewer.Client.Export
{
    public class ExcelOpenXMLExportOptions : ExportOptions
    {
        /// <summary>
        /// Starts as None, which the getter reports as "toOnePage".
        /// </summary>
        private SheetSplittingOptions _sheetSplittingOptions = SheetSplittingOptions.None;
        private bool _exportWithoutPageDelimeters;
        private bool _exportAsData;
        /// <summary>
        /// Resolution and picture quality start at 0 and are sent as-is; nothing here checks their
        /// range.
        /// </summary>
        private int _resolution;
        private int _pictureQuality;

        public string GetSheetSplittingOptions()
        {
            // Maps None to "toOnePage", PerGroups to "splitByGroups" and any other value to
            // "splitByPages".
            return _sheetSplittingOptions == SheetSplittingOptions.None ? "toOnePage" : _sheetSplittingOptions == SheetSplittingOptions.PerGroups ? "splitByGroups" : "splitByPages";
        }

        public void SetSheetSplittingOptions(string sheetSplittingOptionsValue)
        {
            switch (sheetSplittingOptionsValue)
            {
                case "splitByGroups":
                    _sheetSplittingOptions = SheetSplittingOptions.PerGroups;
                    break;
                case "splitByPages":
                    _sheetSplittingOptions = SheetSplittingOptions.PerPages;
                    break;
                // Any other name, including "toOnePage" and null, falls back to None.
                default:
                    _sheetSplittingOptions = SheetSplittingOptions.None;
                    break;
            }
        }

        public bool GetExportWithoutPageDelimeters()
        {
            return _exportWithoutPageDelimeters;
        }

        public void SetExportWithoutPageDelimeters(bool exportWithoutPageDelimetersValue)
        {
            _exportWithoutPageDelimeters = exportWithoutPageDelimetersValue;
        }

        public bool GetExportAsData()
        {
            return _exportAsData;
        }

        public void SetExportAsData(bool exportAsDataValue)
        {
            _exportAsData = exportAsDataValue;
        }

        public int GetResolution()
        {
            return _resolution;
        }

        public void SetResolution(int resolutionValue)
        {
            _resolution = resolutionValue;
        }

        public int GetPictureQuality()
        {
            return _pictureQuality;
        }

        public void SetPictureQuality(int pictureQualityValue)
        {
            _pictureQuality = pictureQualityValue;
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
            // splitSettings is formatted from the enum value, not from the names above; for
            // example, range "2", resolution 150, quality 90 and both flags off give
            // "pagesRange=2&resolution=150&pictureQuality=90&splitSettings=" followed by the enum,
            // then "&exportWithoutPageDelimiters=0&exportAsData=0".
            return string.Format("pagesRange={0}&resolution={1}&pictureQuality={2}&splitSettings={3}&exportWithoutPageDelimiters={4}&exportAsData={5}",
                _pagesRange, _resolution, _pictureQuality, _sheetSplittingOptions, _exportWithoutPageDelimeters ? 1 : 0, _exportAsData ? 1 : 0);
        }
    }
}
