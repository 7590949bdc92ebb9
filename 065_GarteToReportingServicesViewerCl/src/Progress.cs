/*
 * A templated control with a Text property and a single declared visual state, Normal. It enters
 * that state once it is loaded and its template is applied.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    public class Progress : Control
    {
        private bool isLoaded;

        public Progress()
        {
            // Setting DefaultStyleKey lets the control take its default template from the style
            // keyed to the Progress type.
            DefaultStyleKey = typeof (Progress);
            // The isLoaded flag keeps state changes from running before Loaded. OnApplyTemplate
            // also requests the state, so Normal is applied whichever of the two happens last.
            Loaded += (d, e) =>
                      {
                          isLoaded = true;
                          UpdateVisualState( false );
                      };
        }

        private void UpdateVisualState(bool useTransitions)
        {
            if (isLoaded)
                VisualStateHelper.GoToState( this, useTransitions, "Normal" );
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateVisualState( false );
        }

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register( "Text", typeof (string), typeof (Progress), new PropertyMetadata( "" ) );
        public string Text
        {
            get { return (string) GetValue( TextProperty ); }
            set { SetValue( TextProperty, value ); }
        }
    }
}
