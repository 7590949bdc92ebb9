/*
 * Base control for a navigation pane: it holds Title and IsCollapse, and gives derived controls a
 * CollapseButton field with its template part name, a relay into the Collapse event, and an empty
 * ClearElement to override.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class NavigationDocumentElement : Control
    {
        protected const string CollapseButtonName = "CollapseButton";
        protected Button CollapseButton;

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(NavigationDocumentElement));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty IsCollapseProperty =
            DependencyProperty.Register("IsCollapse", typeof(bool), typeof(NavigationDocumentElement));

        public bool IsCollapse
        {
            get { return (bool)GetValue(IsCollapseProperty); }
            set { SetValue(IsCollapseProperty, value); }
        }

        /// <summary>
        /// Its signature fits a button's Click handler. It passes on the original sender and args,
        /// not this control.
        /// </summary>
        protected void OnCollapse(object sender, RoutedEventArgs e)
        {
            if (Collapse != null) Collapse(sender,e);    
        }

        public event EventHandler Collapse;

        public virtual void ClearElement()
        {

        }
    }
}
