using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client
#else
namespace GarteTo.Reporting.WPF.Controls
#endif
{
    public class myListBox : ListBox
    {
        private ScrollBar _VerticalScrolBar;
        private ScrollViewer _ScrollViewer;
        string VerticalScrolBarName = "VerticalScrolBar";
        public myListBox(): base()
        {
            this.DefaultStyleKey = typeof(myListBox);
        }


        /// <summary>
        /// The scroll bar is looked up by the template part name "VerticalScrollBar". If the
        /// template has no such part, neither event below is ever raised.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _VerticalScrolBar = GetTemplateChild("VerticalScrollBar") as ScrollBar;
            if (_VerticalScrolBar != null)
            {
                _VerticalScrolBar.Scroll += VerticalScrolBar_Scroll;
                _VerticalScrolBar.ValueChanged += _VerticalScrolBar_ValueChanged;
            }
            _ScrollViewer = GetTemplateChild("ScrollViewer") as ScrollViewer;

        }

        
        /// <summary>
        /// This moves the ScrollViewer to the bar's new value before relaying the change, so
        /// subscribers see content that is already scrolled. The sender passed on is the scroll
        /// bar.
        /// </summary>
        private void _VerticalScrolBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_ScrollViewer != null)
            {
                _ScrollViewer.ScrollToVerticalOffset(e.NewValue);
            }

            if (ScrollValueChanged != null)
            {
                ScrollValueChanged(sender, e);
            }
        }

        /// <summary>
        /// This is the same relay for user drag and step scrolls, raised as Scrolling.
        /// </summary>
        private void VerticalScrolBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (_ScrollViewer != null)
            {
                _ScrollViewer.ScrollToVerticalOffset(e.NewValue);
            }

            if (Scrolling != null)
            {
                Scrolling(sender, e);
            }
        }

        public event EventHandler<System.Windows.Controls.Primitives.ScrollEventArgs> Scrolling;
        public event EventHandler<RoutedPropertyChangedEventArgs<double>> ScrollValueChanged;


    }

   
       
}
