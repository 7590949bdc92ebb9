/*
 * A ListBox that finds its template's vertical ScrollBar and ScrollViewer and keeps them in step
 * in both directions. Scrollbar drags and value changes are also raised to outside listeners as
 * Scrolling and ScrollValueChanged. Both handlers hang on the template lookups, so they have
 * effect only once OnApplyTemplate has found the parts.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class myListBox : ListBox
    {
         private ScrollBar _VerticalScrolBar;   
        private ScrollViewer _ScrollViewer;
        string VerticalScrolBarName = "VerticalScrolBar";

        public myListBox()
        {
            this.DefaultStyleKey = typeof(myListBox);
        }



        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The lookup uses the literal "VerticalScrollBar", not the VerticalScrolBarName field.
            _VerticalScrolBar = this.GetTemplateChild("VerticalScrollBar") as ScrollBar;
            if (_VerticalScrolBar != null)
            {
                _VerticalScrolBar.Scroll += new ScrollEventHandler(VerticalScrolBar_Scroll);
                _VerticalScrolBar.ValueChanged += new RoutedPropertyChangedEventHandler<double> (_VerticalScrolBar_ValueChanged);
            }

            _ScrollViewer = this.GetTemplateChild("ScrollViewer") as ScrollViewer;
            if ( _ScrollViewer != null)
            {
                _ScrollViewer.ScrollChanged += new ScrollChangedEventHandler(_ScrollViewer_ScrollChanged);
            }            
        }

        void _ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Setting Value raises ValueChanged, so the handler below then calls
            // ScrollToVerticalOffset with the offset just read here.
            _VerticalScrolBar.Value = _ScrollViewer.VerticalOffset;     
        }

        /// <summary>
        /// Moves the viewer to the scrollbar's new value and then passes the same sender and args
        /// on to ScrollValueChanged.
        /// </summary>
        void _VerticalScrolBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            
            if (_ScrollViewer != null)
            {
                _ScrollViewer.ScrollToVerticalOffset(e.NewValue);
            }

            if (ScrollValueChanged != null)
            {
                ScrollValueChanged(sender,e);
            }
            
        }
        /// <summary>
        /// Handles user drags on the scrollbar: it moves the viewer directly and then raises
        /// Scrolling with the original args.
        /// </summary>
        void VerticalScrolBar_Scroll(object sender, ScrollEventArgs e)
        {
           _ScrollViewer.ScrollToVerticalOffset(e.NewValue);
            if(Scrolling != null)
            {
                Scrolling(sender,e);
            }
        }

        public event EventHandler<ScrollEventArgs> Scrolling;
        public event EventHandler<RoutedPropertyChangedEventArgs<double>> ScrollValueChanged;
    }
}
