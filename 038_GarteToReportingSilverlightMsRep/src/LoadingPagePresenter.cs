using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class LoadingPagePresenter : Control
    {
        /// <summary>
        /// This is an instance field, not static, so each new control registers "LoadingText" again
        /// with the property system.
        /// </summary>
        public readonly DependencyProperty LoadingTextProperty = DependencyProperty.Register(
            "LoadingText", 
            typeof(string), 
            typeof(LoadingPagePresenter), 
            new PropertyMetadata(""));

        public LoadingPagePresenter()
        {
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
