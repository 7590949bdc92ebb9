/*
 * Backs an export settings dialog with two classes. The abstract base handles the caption, the
 * all-pages switch, a page-range error flag and page-range checking. The Excel subclass wraps an
 * ExcelExportOptions object, and each bound property reads and writes that object, raising
 * PropertyChanged only when the value changes. Reset swaps in a new options object and
 * re-announces the wrapped properties so bindings reread them. ValidateOptions checks the typed
 * page range against the loaded document's page count and shows the error message when the check
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using Windows.UI.Xaml;

using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;
using System.Text.RegularExpressions;

namespace GarteTo.WinRT.Viewer.ViewModel
{
    internal abstract class ExportOptionsViewModel : ViewModelBase
    {
        public ExportOptionsViewModel()
        {

        }

        public ExportOptionsViewModel(DocumentManagerBase documentManager, CommandManager commandManager)
            : base(documentManager, commandManager)
        {

        }

        /// <summary>
        /// Cancelling returns to the semantic zoom view through the shared command manager;
        /// subclasses may override this.
        /// </summary>
        public virtual ICommand CancelExportCommand
        {
            get
            {
                return _commandManager.SwitchToSemanticZoomViewCommand;
            }
        }

        public abstract ICommand SubmitExportOptionsCommand { get; }

        /// <summary>
        /// Supplied by the subclass; IsAllPagesSelected and ValidateOptions read through it.
        /// </summary>
        public abstract ExportOptions ExportOptions { get; }

        private string _caption;
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                if (_caption != value)
                {
                    _caption = value;
                    RaisePropertyChanged("Caption");
                }
            }
        }

        public bool IsAllPagesSelected
        {
            get
            {
                return ExportOptions.IsAllPagesSelected;
            }
            set
            {
                if (ExportOptions.IsAllPagesSelected != value)
                {
                    ExportOptions.IsAllPagesSelected = value;
                    // Any earlier page-range error is hidden once the user switches between all
                    // pages and a range.
                    PagesErrorMessageVisibility = Visibility.Collapsed;
                    RaisePropertyChanged("IsAllPagesSelected");
                }
            }
        }

        /// <summary>
        /// Starts hidden; ValidateOptions shows it, and changes to IsAllPagesSelected or a call to
        /// Reset hide it again.
        /// </summary>
        private Visibility _pagesErrorMessageVisibility = Visibility.Collapsed;

        public Visibility PagesErrorMessageVisibility
        {
            get
            {
                return _pagesErrorMessageVisibility;
            }
            set
            {
                if (_pagesErrorMessageVisibility != value)
                {
                    _pagesErrorMessageVisibility = value;
                    RaisePropertyChanged("PagesErrorMessageVisibility");
                }
            }
        }

        public abstract void Reset(ExportOptions options);

        /// <summary>
        /// The page range matters only when not all pages are selected; an invalid range shows the
        /// error message and returns false.
        /// </summary>
        public virtual bool ValidateOptions()
        {
            bool options = true;
            if (!IsAllPagesSelected && !IsValidPageRange(ExportOptions.PageRange))
            {
                PagesErrorMessageVisibility = Visibility.Visible;
                options = false;
            }
            return options;
        }


        /// <summary>
        /// Checks the format first, then every a-b range, then the single numbers left after the
        /// ranges are removed; every number must lie between 1 and the loaded document's page
        /// count. With 10 pages, "1, 3-5, 7" passes, while "5-3", "0", "8-12" and "1,,2" fail.
        /// </summary>
        bool IsValidPageRange(string pageRange)
        {
            if (string.IsNullOrEmpty(pageRange))
                return false;

            // The accepted shape is one number or a-b range, then any number of comma-separated
            // numbers or ranges. Spaces may follow digits, hyphens and commas but may not start
            // the string, so "2, 4 - 6" matches and " 2", "2," and "2;4" do not.
            var pageRangeShape = new Regex(@"^(\d+\s*|\d+\s*-\s*\d+\s*){1}(,{1}\s*\d+\s*|,{1}\s*\d+\s*-\s*\d+\s*)*?$");
            if (!pageRangeShape.IsMatch(pageRange))
                return false;

            
            //CHECK RANGES
            var pagerange = new Regex(@"\d+\s*-\s*\d+\s*");
            // The shape check leaves values unchecked, so each range is checked here for order and
            // bounds.
            var mc = pagerange.Matches(pageRange);
            foreach (var m in mc)
            {
                // Split on '-' leaves surrounding spaces in the parts; int.TryParse accepts leading
                // and trailing white space, so "3 - 5" gives 3 and 5.
                var rangeBounds = m.ToString().Split('-');
                // A very long digit run passes the shape check but does not fit an int, so the
                // range is rejected here.
                int left, right;
                if (!int.TryParse(rangeBounds[0], out left) || !int.TryParse(rangeBounds[1], out right))
                    return false;
                // With 10 pages, "3-5" passes, "5-3" fails on order, "0-2" fails on zero and
                // "8-12" fails because 12 exceeds the page count.
                if (left > right || left <= 0 || right <= 0 || right > _documentManager.Document.Pages.Count)
                    return false;
            }

            //CHECK INDEXES
            var simpleRanges = pagerange.Replace(pageRange,"");
            // The range matches were removed first, so "1, 3-5, 7" leaves "1, , 7". Only 1 and 7
            // are checked here, and range bounds are not counted as single pages.
            var simpleRageRegexp = new Regex(@"\d+");
            mc = simpleRageRegexp.Matches(simpleRanges);
            foreach (var m in mc)
            {
                int pageNumber;
                // A digit run too long for an int fails to parse and rejects the whole string.
                if (!int.TryParse(m.ToString(), out pageNumber))
                    return false;
                if (pageNumber <= 0 || pageNumber > _documentManager.Document.Pages.Count)
                    return false;
            }

            return true;

        }

    }

    /// <summary>
    /// Excel variant of the dialog; it starts with ExportAsData set and offers a fixed list of six
    /// image resolutions.
    /// </summary>
    internal class ExcelOptionsViewModel : ExportOptionsViewModel
    {

        private ExcelExportOptions _excelOptions;

        public ExcelOptionsViewModel(DocumentManagerBase documentManager, CommandManager commandManager)
            : base(documentManager, commandManager)
        {
            _excelOptions = new ExcelExportOptions();
            _excelOptions.ExportAsData = true;
            Caption = Localization.LocalizationManager.GetLocalizedString("Export.Dialogs.ExcelExportDialogCaption", "Excel Export Settings");
            AvailableResolutions = new List<int> { 96, 120, 160, 300, 600, 1200 };
        }

        public override ICommand SubmitExportOptionsCommand
        {
            get
            {
                return _commandManager.ApplyOpenExcelExportDialogCommand;
            }
        }

        public override ExportOptions ExportOptions
        {
            get
            {
                return _excelOptions;
            }
        }

        /// <summary>
        /// Null restores the same defaults as the constructor. Otherwise the given object is used
        /// as is, and the cast throws InvalidCastException if the object is not an
        /// ExcelExportOptions.
        /// </summary>
        public override void Reset(ExportOptions options)
        {
            if (options == null)
            {
                _excelOptions = new ExcelExportOptions();
                _excelOptions.ExportAsData = true;
            }
            else
                _excelOptions = (ExcelExportOptions)options;

            // The old error message refers to the previous options, so it is hidden. Each property
            // bound to the options object is then announced again so bindings read from the new
            // object.
            PagesErrorMessageVisibility = Visibility.Collapsed;
            RaisePropertyChanged("ExportOptions");
            RaisePropertyChanged("IsAllPagesSelected");
            RaisePropertyChanged("ExportWithoutPageDelimeters");
            RaisePropertyChanged("ExportAsData");
            RaisePropertyChanged("SheetSplittingOptions");
            RaisePropertyChanged("PageRange");
            RaisePropertyChanged("ImageResolution");
            RaisePropertyChanged("ImageQuality");
            RaisePropertyChanged("OpenAfter");
        }


        public bool ExportWithoutPageDelimeters
        {
            get
            {
                return _excelOptions.ExportWithoutPageDelimeters;
            }
            set
            {
                if (_excelOptions.ExportWithoutPageDelimeters != value)
                {
                    _excelOptions.ExportWithoutPageDelimeters = value;
                    RaisePropertyChanged("ExportWithoutPageDelimeters");
                }
            }
        }


        public bool ExportAsData
        {
            get
            {
                return _excelOptions.ExportAsData;
            }
            set
            {
                if (_excelOptions.ExportAsData != value)
                {
                    _excelOptions.ExportAsData = value;
                    RaisePropertyChanged("ExportAsData");
                }
            }
        }

        public SheetSplittingOptions SheetSplittingOptions
        {
            get
            {
                return _excelOptions.SheetSplittingOptions;
            }
            set
            {
                if (_excelOptions.SheetSplittingOptions != value)
                {
                    _excelOptions.SheetSplittingOptions = value;
                    RaisePropertyChanged("SheetSplittingOptions");
                }
            }
        }

        public string PageRange
        {
            get
            {
                return _excelOptions.PageRange;
            }
            set
            {
                if (_excelOptions.PageRange != value)
                {
                    _excelOptions.PageRange = value;
                    RaisePropertyChanged("PageRange");
                }
            }
        }

        public int ImageResolution
        {
            get
            {
                return _excelOptions.ImageResolution;
            }
            set
            {
                if (_excelOptions.ImageResolution != value)
                {
                    _excelOptions.ImageResolution = value;
                    RaisePropertyChanged("ImageResolution");
                }
            }
        }

        public int ImageQuality
        {
            get
            {
                return _excelOptions.ImageQuality;
            }
            set
            {
                if (_excelOptions.ImageQuality != value)
                {
                    _excelOptions.ImageQuality = value;
                    RaisePropertyChanged("ImageQuality");
                }
            }
        }

        public bool OpenAfter
        {
            get
            {
                return _excelOptions.OpenAfter;
            }
            set
            {
                if (_excelOptions.OpenAfter != value)
                {
                    _excelOptions.OpenAfter = value;
                    RaisePropertyChanged("OpenAfter");
                }
            }
        }

        /// <summary>
        /// Adds no Excel-specific checks, so only the base page-range rule applies.
        /// </summary>
        public override bool ValidateOptions()
        {
            return base.ValidateOptions();
        }

        /// <summary>
        /// Assigned only in the constructor, because the setter is private.
        /// </summary>
        public System.Collections.Generic.IEnumerable<int> AvailableResolutions { get; private set; }
    }

}
