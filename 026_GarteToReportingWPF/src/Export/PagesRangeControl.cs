#region

using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
#if SILVERLIGHT
using GarteTo.Reporting.Silverlight.Client.Utils;
using Controls = GarteTo.Reporting.Silverlight.Client;
#else
using GarteTo.Reporting.WPF.Utils;
#endif

#endregion

// The Silverlight viewer (018) compiles this control too, in its export namespace.
#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client.Export
#else
namespace GarteTo.Reporting.WPF.Export
#endif
{
	///<summary>
	///	<para>PagesRangeControl</para>
	///</summary>
    public class PagesRangeControl : System.Windows.Controls.Control
	{
        /// <summary>
        /// Caption for the "all pages" radio button, filled through the localization binding in
        /// SetReportViewer.
        /// </summary>
        public static readonly DependencyProperty AllProperty = DependencyProperty.Register(
            "All",
            typeof(string),
            typeof(PagesRangeControl),
            null);
        public static readonly DependencyProperty PagesProperty =
            DependencyProperty.Register(
                "Pages",
                typeof(string),
                typeof(PagesRangeControl),
                null);

        public static readonly DependencyProperty _TextElementProperty =
            DependencyProperty.Register(
                "_TextElement",
                typeof(string),
                typeof(PagesRangeControl),
                null);

        public static readonly DependencyProperty PageRangeGroupProperty =
            DependencyProperty.Register(
                "PageRangeGroup",
                typeof(string),
                typeof(PagesRangeControl),
                null);

        /// <summary>
        /// Brush applied to the range text while it is invalid; red unless the style sets another.
        /// </summary>
        public static readonly DependencyProperty ErrorForegroundProperty = DependencyProperty.Register("ErrorForeground",
                                                                                                        typeof(Brush),
                                                                                                        typeof(PagesRangeControl),
                                                                                                        new UIPropertyMetadata(Brushes.Red));

        public PagesRangeControl()
        {
            DefaultStyleKey = typeof(PagesRangeControl);
        }

        public string All
        {
            get { return (string)GetValue(AllProperty); }
            set { SetValue(AllProperty, value); }
        }
        public string Pages
        {
            get { return (string)GetValue(PagesProperty); }
            set { SetValue(PagesProperty, value); }
        }

        public string _TextElement
        {
            get { return (string)GetValue(_TextElementProperty); }
            set { SetValue(_TextElementProperty, value); }
        }
        public string PageRangeGroup
        {
            get { return (string)GetValue(PageRangeGroupProperty); }
            set { SetValue(PageRangeGroupProperty, value); }
        }

        public Brush ErrorForeground
        {
            get { return (Brush)GetValue(ErrorForegroundProperty); }
            set { SetValue(ErrorForegroundProperty, value); }
        }

        private Controls.GroupBox _pageRangeGroupBox;
        private RadioButton _pageRangeAllRadioButton;
        private RadioButton _pageRangePagesRadioButton;
        private TextBox _pageRangeTextBox;
        private TextBlock _pageRangeInfoTextBlock;
        private ReportViewer reportViewer;
        /// <summary>
        /// Range the user typed or that was restored, kept even while "All" is selected so
        /// switching back to "Pages" keeps it.
        /// </summary>
        private string _pageRangeValue = string.Empty;

        /// <summary>
        /// Диапазон страниц. Пустая строка - все страницы.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string PageRange
        {
            // Empty means every page: selecting "All" hides the stored text without clearing it.
            get
            {
                if (_pageRangeAllRadioButton != null && _pageRangeAllRadioButton.IsChecked != null && _pageRangeAllRadioButton.IsChecked.Value)
                    return string.Empty;
                return _pageRangeValue;
            }
            set
            {
                _pageRangeValue = value;
                UpdateRangeRadioGroup();
                UpdateText();
            }
        }

		/// <summary>
		/// Only ever selects "All"; a non-empty value leaves the radio choice as it is. Before the
		/// template loads the button is null and nothing happens.
		/// </summary>
		private void UpdateRangeRadioGroup()
        {
            if (_pageRangeAllRadioButton != null && _pageRangeValue == string.Empty)
                _pageRangeAllRadioButton.IsChecked = true;
        }

        private void UpdateText()
        {
            if (_pageRangeTextBox != null) _pageRangeTextBox.Text = _pageRangeValue;
        }

        /// <summary>
        /// Set only by ValidateValue; false until SetReportViewer runs its first check.
        /// </summary>
        public bool IsValid { get; private set; }

#if SILVERLIGHT
        /// <summary>
        /// The range's text box, which the Silverlight dialogs colour while the range is invalid.
        /// </summary>
        internal TextBox pageRange
        {
            get { return _pageRangeTextBox; }
        }

#endif
        public void SetErrorMark()
        {
            _pageRangeTextBox.Foreground = ErrorForeground;
        }
        public void UnsetErrorMark()
        {
            _pageRangeTextBox.Foreground = _pageRangeOriginalBrush;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _pageRangeGroupBox = this.LoadElement<Controls.GroupBox>(() => _pageRangeGroupBox);
            _pageRangeAllRadioButton = this.LoadElement<RadioButton>(() => _pageRangeAllRadioButton);
            _pageRangePagesRadioButton = this.LoadElement<RadioButton>(() => _pageRangePagesRadioButton);
            _pageRangeTextBox = this.LoadElement<TextBox>(() => _pageRangeTextBox);
            _pageRangeInfoTextBlock = this.LoadElement<TextBlock>(() => _pageRangeInfoTextBlock);
            // The template's own foreground is captured so UnsetErrorMark restores the styled
            // colour instead of a fixed one.
            _pageRangeOriginalBrush = _pageRangeTextBox.Foreground;
            _pageRangeTextBox.TextChanged += pageRange_TextChanged;
            UpdateText();
            UpdateRangeRadioGroup();
        }


	    /// <summary>
	    /// Any typing switches to "Pages". Setting the text from code through UpdateText also lands
	    /// here, so restoring a non-empty range selects "Pages".
	    /// </summary>
	    private void pageRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            _pageRangePagesRadioButton.IsChecked = true;
            _pageRangeValue = _pageRangeTextBox.Text;
		    ValidateValue();
        }

        private Brush _pageRangeOriginalBrush;

        public void SetReportViewer(ReportViewer reportViewer)
        {
            this.reportViewer = reportViewer;
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, AllProperty, "ExcelOptionsDialogAll");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, PagesProperty, "ExcelOptionsDialogPages");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, _TextElementProperty, "ExcelOptionsDialogText");
            reportViewer.ViewManager.LocalizationManager.SetBinding(this, PageRangeGroupProperty, "ExcelOptionsDialogPageRangeGroup");
            ValidateValue();
        }

        /// <summary>
        /// No Loaded subscription appears here, so captions are set only if a handler is attached
        /// elsewhere.
        /// </summary>
        private void PagesRangeControl_Loaded(object sender, RoutedEventArgs e)
        {
            _pageRangeAllRadioButton.Content = All;
            _pageRangePagesRadioButton.Content = Pages;
            _pageRangeInfoTextBlock.Text = _TextElement;
            _pageRangeGroupBox.Header = PageRangeGroup;
        }
        

        /// <summary>
        /// Accepts comma-separated items, each either a page "N" or a range "A-B". An empty A means
        /// 1 and an empty B means PageCount. With 10 pages, "1,3-5,-2,8-" passes and "12" or "5-3"
        /// fails.
        /// </summary>
        private bool ValidateValue()
        {
            // Checks the PageRange getter, so choosing "All" skips the check, yet the items are
            // read from _pageRangeValue.
            if (PageRange != "")
            {
                string[] intervals = _pageRangeValue.Split(',');
                for (int i = 0; i < intervals.Length; i++)
                {
                    if (intervals[i].IndexOf("-") == -1)
                    {
                        int pageNumber;
                        // Trimmed int parse. Zero and negatives pass here because only the upper
                        // bound against PageCount is checked.
                        if (!Int32.TryParse(intervals[i].Trim(), out pageNumber))
                        {
                            IsValid = false;
                            return false;
                        }
                        if (pageNumber > reportViewer.PageCount)
                        {
                            IsValid = false;
                            return false;
                        }
                    }
                    else
                    {
                        string[] rangeBounds = intervals[i].Split('-');
                        int res;
                        // The untrimmed parse still succeeds on padded numbers, since
                        // Int32.TryParse allows surrounding whitespace by default.
                        if (rangeBounds[0].Trim() == "" || Int32.TryParse(rangeBounds[0], out res))
                            if (rangeBounds[1].Trim() == "" || Int32.TryParse(rangeBounds[1], out res))
                            {
                                int start = (rangeBounds[0].Trim() == "") ? 1 : Int32.Parse(rangeBounds[0].Trim());
                                int finish = (rangeBounds[1].Trim() == "") ? reportViewer.PageCount : Int32.Parse(rangeBounds[1].Trim());
                                // "1-2-3" reaches here with three parts and is rejected by the
                                // length test.
                                if (finish >= start && rangeBounds.Length <= 2 && finish <= reportViewer.PageCount && start <= reportViewer.PageCount) continue;
                                IsValid = false;
                                return false;
                            }
                        IsValid = false;
                        return false;
                    }
                }
            }
            IsValid = true;
            return true;
        }
        protected T LoadElement<T>(Expression<Func<T>> property) where T : DependencyObject, new()
        {
            string templateName = GetTemplateName(property.GetPropertyName());
            T result = GetTemplateChild(templateName) as T;
            if (result == null)
                result = new T();
            return result;
        }
        /// <summary>
        /// Maps a field name to a template part name: "_pageRangeTextBox" becomes
        /// "PageRangeTextBox". Names without the underscore, or shorter than two characters, are
        /// rejected.
        /// </summary>
        private string GetTemplateName(string elementName)
        {
            if (!elementName.StartsWith("_") || elementName.Length < 2)
                throw new ArgumentException("Element name does not start with '_' or is incorrect", elementName);

            return elementName[1].ToString().ToUpper() + elementName.Remove(0, 2);
        }
    }
}
