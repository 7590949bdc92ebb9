/*
 * A templated control whose look comes from its default style keyed on its own type; it exposes
 * one string dependency property, LoadingText, for that template to show.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class LoadingPagePresenter : Control
    {
        /// <summary>
        /// This is a static field, so "LoadingText" is registered once
        /// with the property system.
        /// </summary>
        public static readonly DependencyProperty LoadingTextProperty = DependencyProperty.Register(
            "LoadingText", 
            typeof(string), 
            typeof(LoadingPagePresenter), 
            new PropertyMetadata(""));

        public LoadingPagePresenter()
        {
            // Ties the control to the implicit style for this type, so the template applies
            // without the caller naming a style.
            DefaultStyleKey = typeof(LoadingPagePresenter);
        }

        public string LoadingText
        {
            get
            {
                return (string)GetValue(LoadingTextProperty);
            }

            set
            {
                SetValue(LoadingTextProperty, value);
            }
        }
    }
}
