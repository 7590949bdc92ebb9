using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
    /// The navigation pane document element.
    /// </summary>
    public class NavigationDocumentElement : Control
    {
        /// <summary>
        /// The collapse button name.
        /// </summary>
        protected const string CollapseButtonName = "CollapseButton";
        /// <summary>
        /// The collapse button.
        /// </summary>
        protected Button CollapseButton;
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            // Registered without metadata, so the value is null until set or bound.
            // DocumentBookmark binds it in SetLocalization.
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// The title property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(NavigationDocumentElement), null);

        /// <summary>
        /// Gets or sets the  IsCollapse.
        /// </summary>
        /// <value>is collapse value</value>
        public bool IsCollapse
        {
            // Defaults to false. Nothing in this class sets it, and raising Collapse does not
            // change it.
            get { return (bool)GetValue(IsCollapseProperty); }
            set { SetValue(IsCollapseProperty, value); }
        }

        /// <summary>
        /// The is collapse property.
        /// </summary>
        public static readonly DependencyProperty IsCollapseProperty =
            DependencyProperty.Register("IsCollapse", typeof(bool), typeof(NavigationDocumentElement), null);

        /// <summary>
        /// on click button
        /// </summary>
        /// <param name="sender">
        /// Event sender
        /// </param>
        /// <param name="e">
        /// parametr event
        /// </param>
        protected void OnCollapse(object sender, RoutedEventArgs e)
        {
            // Derived templates route the collapse button's click here. Collapse is a plain CLR
            // event and receives the sender passed in, which DocumentBookmark passes as itself.
            if (this.Collapse != null)
            {
                this.Collapse(sender, e);
            }
        }

        /// <summary>
        /// The Collapse event.
        /// </summary>
        public event EventHandler Collapse;
    }
}
