/*
 * ListBox whose template scrollbar drives its scroll viewer by hand. OnApplyTemplate finds the
 * parts named VerticalScrollBar and ScrollViewer. Each scroll or value change on the bar moves the
 * viewer to the bar's new value, then passes the event on through Scrolling or ScrollValueChanged.
 */
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Client
{
    using System;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls.Primitives;

    public class myListBox : ListBox
    {
        private string VerticalScrolBarName = "VerticalScrolBar";

        private ScrollBar _VerticalScrolBar;
        private ScrollViewer _ScrollViewer;


        public myListBox()
            : base()
        {
            // Looks up this control's default style by its type.
            this.DefaultStyleKey = typeof(GarteTo.ReportingServices.Viewer.Client.myListBox);
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The part is looked up by this literal name; if the template lacks it, no handlers
            // are attached and neither event ever fires.
            _VerticalScrolBar = this.GetTemplateChild("VerticalScrollBar") as ScrollBar;

            if (_VerticalScrolBar != null)
            {
                _VerticalScrolBar.Scroll += new ScrollEventHandler(VerticalScrolBar_Scroll);
                _VerticalScrolBar.ValueChanged += new RoutedPropertyChangedEventHandler<double>(_VerticalScrolBar_ValueChanged);
            }

            _ScrollViewer = this.GetTemplateChild("ScrollViewer") as ScrollViewer;
        }

        private void _VerticalScrolBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Covers templates without a ScrollViewer part.
            if (_ScrollViewer != null)
            {
                _ScrollViewer.ScrollToVerticalOffset(e.NewValue);
            }

            if (ScrollValueChanged != null)
            {
                // Subscribers receive the scrollbar as sender, not this list box.
                ScrollValueChanged(sender, e);
            }
        }

        private void VerticalScrolBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolls the viewer to the bar's new value before raising Scrolling, again with the
            // scrollbar as sender.
            _ScrollViewer.ScrollToVerticalOffset(e.NewValue);
            if (Scrolling != null)
            {
                Scrolling(sender, e);
            }

        }

        public event EventHandler<ScrollEventArgs> Scrolling;
        public event EventHandler<RoutedPropertyChangedEventArgs<double>> ScrollValueChanged;

    }


}
