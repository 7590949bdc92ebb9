/*
 * A templated control that shows an error caption and message text through two string dependency
 * properties, which its default style can bind to.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class ErrorMessagePresenter : Control
    {
        #region DependencyProperties
        /// <summary>
        /// Both properties are registered with null metadata, so they default to null and run no
        /// change callback.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            "Caption",
            typeof (string),
            typeof (ErrorMessagePresenter),
            null);

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(ErrorMessagePresenter),
            null);

        #endregion

        #region Constructors

        public ErrorMessagePresenter()
        {
            // Points the control at the theme style keyed by its own type, which supplies its
            // template.
            DefaultStyleKey = typeof(ErrorMessagePresenter);
        }

        #endregion

        #region Public Properties

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        #endregion
    }
}
