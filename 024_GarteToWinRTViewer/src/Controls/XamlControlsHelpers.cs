/*
 * Provides an XAML value converter that matches an enum value against the one named in the
 * converter parameter. It also defines a hyperlink button that builds a separate link and
 * delimiter text block with optional colors, and the event arguments that carry a report hyperlink
 * with a Handled flag.
 */
using System;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Controls
{
    public class EnumToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// The parameter holds a type name and a member name joined by the last dot, so
        /// "Ns.Mode.Grid" gives type name "Ns.Mode" and member "Grid"; the result is true when the
        /// bound value's name equals that member's name. Any exception yields false, including one
        /// from a missing parameter, a parameter with no dot, or a type name that Type.GetType
        /// cannot resolve.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            try
            {
                var stringCode = parameter.ToString();
                var splittedString = stringCode.LastIndexOf(".");
                var enumName = stringCode.Substring(0, splittedString);
                var enumValue = stringCode.Substring(splittedString + 1);
                var myEnum = Type.GetType(enumName);
                var enumObj = Enum.GetName(myEnum, value);
                var resultValue = Enum.Parse(myEnum, enumValue);
                return resultValue.ToString() == enumObj;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parses the same parameter and returns the member it names; the incoming value is not
        /// read, and any failure returns DependencyProperty.UnsetValue, which a binding treats as
        /// no value to write back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            try
            {
                var stringCode = parameter.ToString();
                var splittedString = stringCode.LastIndexOf(".");
                var enumName = stringCode.Substring(0, splittedString);
                var enumValue = stringCode.Substring(splittedString + 1);
                var myEnum = Type.GetType(enumName);
                return Enum.Parse(myEnum, enumValue);
            }
            catch (Exception)
            { 
                return DependencyProperty.UnsetValue; 
            }
        }
    }

    public class BookmarkButton : HyperlinkButton
    {
        public static readonly DependencyProperty HyperlinkButtonProperty = DependencyProperty.Register("HyperlinkButton", typeof(HyperlinkButton),
                                                                                                        typeof(BookmarkButton), null); 

        public static readonly DependencyProperty TextBlockProperty = DependencyProperty.Register("TextBlock", typeof(TextBlock),
                                                                                                typeof(BookmarkButton), null);

        public HyperlinkButton HyperlinkButton
        {
            get
            {
                return (HyperlinkButton)GetValue(HyperlinkButtonProperty);
            }
            set
            {
                SetValue(HyperlinkButtonProperty, value);
            }
        }

        public TextBlock TextBlock
        {
            get
            {
                return (TextBlock)GetValue(TextBlockProperty);
            }
            set
            {
                SetValue(TextBlockProperty, value);
            }
        }

        /// <summary>
        /// Creates the link and the delimiter and stores them in the two dependency properties;
        /// neither is placed in this button's own content here, so they appear only where other
        /// code puts them.
        /// </summary>
        public BookmarkButton(string text, string delimiter, Color foregroundForHyperlink, Color foregroundForDelimeter)
            : base()
        {
            HyperlinkButton hLink = new HyperlinkButton();
            hLink.Content = text;
            hLink.Foreground = new SolidColorBrush(foregroundForHyperlink);
            HyperlinkButton = hLink;

            TextBlock tBlock = new TextBlock();
            tBlock.Text = delimiter;
            tBlock.Foreground = new SolidColorBrush(foregroundForDelimeter);
            tBlock.VerticalAlignment = Windows.UI.Xaml.VerticalAlignment.Center;
            TextBlock = tBlock;
        }

        /// <summary>
        /// Same as the constructor above, but with an empty delimiter and default foreground
        /// colors.
        /// </summary>
        public BookmarkButton(string text)
            : base()
        {
            HyperlinkButton hLink = new HyperlinkButton();
            hLink.Content = text;
            HyperlinkButton = hLink;

            TextBlock tBlock = new TextBlock();
            tBlock.Text = string.Empty;
            TextBlock = tBlock;
        }
    }
}

namespace GarteTo.WinRT.Viewer
{
    public class ReportHyperlinkEventArgs : EventArgs
    {
        public ReportHyperlinkEventArgs(string hyperlink)
        {
            this.Hyperlink = hyperlink;
        }
        public string Hyperlink
        { get; private set; }

        /// <summary>
        /// Settable by any handler, unlike Hyperlink, which is fixed by the constructor.
        /// </summary>
        public bool Handled
        { get; set; }
    }
}
