/*
 * Combo box whose template may hold a "SelectAllControl" check box. The box is shown only when
 * there are items, and it starts checked only if every item, read as
 * MultiValidValueParameterControl.Data, is checked. Its Checked and Unchecked events are re-raised
 * as the combo box's own events. UnSelect clears IsUserAction before unchecking, so a listener
 * that reads it during the resulting Unchecked event sees false.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
    using System.Windows;
    using System.Windows.Controls;

    public class ComboBoxSelectAll : ComboBox
    {
        private CheckBox selectAll;

        public ComboBoxSelectAll()
        {
            DefaultStyleKey = typeof(ComboBoxSelectAll);
            // The shown code never sets this back to true; it only sets it to false, in UnSelect.
            IsUserAction = true;
        }

        public bool IsUserAction { get; set; }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            selectAll = GetTemplateChild("SelectAllControl") as CheckBox;
            if (selectAll != null)
            {
                selectAll.Checked += new RoutedEventHandler(selectAll_Checked);
                selectAll.Unchecked += new RoutedEventHandler(selectAll_Unchecked);
            }
            // With no items the box is collapsed.
            if (selectAll != null && Items != null && Items.Count > 0)
            {
                selectAll.Visibility = Visibility.Visible;
                // One unchecked item is enough to leave the box unchecked: for three items with
                // one unchecked, isChecked ends false.
                var isChecked = true;
                foreach (var item in Items)
                {
                    var dataAllCBItem = item as MultiValidValueParameterControl.Data;
                    if (!dataAllCBItem.IsChecked)
                    {
                        isChecked = false;
                    }
                }
                // The handlers are already attached, so a change of state here can raise Checked
                // or Unchecked during template application.
                selectAll.IsChecked = isChecked;
            }
            else if (selectAll != null)
            {
                selectAll.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The sender passed to listeners is the inner check box, not the combo box.
        /// </summary>
        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;

        void selectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Unchecked != null)
            {
                Unchecked(sender, e);
            }
        }

        void selectAll_Checked(object sender, RoutedEventArgs e)
        {
            if (Checked != null)
            {
                Checked(sender, e);
            }
        }

        /// <summary>
        /// This needs an applied template with a SelectAllControl part, because selectAll is
        /// dereferenced without a check.
        /// </summary>
        public void UnSelect()
        {
            var check = selectAll.IsChecked;
            // It acts only when the box is checked; an unchecked or indeterminate box leaves it
            // and IsUserAction untouched.
            if (check != null && selectAll.IsChecked.Value)
            {
                IsUserAction = false;
                selectAll.IsChecked = false;
            }
        }

        public void SelectAll()
        {
            selectAll.IsChecked = true;
        }
    }
}
