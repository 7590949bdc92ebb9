/*
 * A combo box whose template may contain a check box named "SelectAllControl". The check box's
 * Checked and Unchecked events are re-raised as this control's own events. Each time the template
 * is applied, the check box is shown and its state is set from the items, or it is hidden when
 * there are no items. UnSelect and SelectAll drive the check box from code, and UnSelect first
 * sets IsUserAction to false so that a handler of the forwarded Unchecked event can tell a
 * programmatic uncheck from a user's click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ComboBoxSelectAll : ComboBox
    {
        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;
        CheckBox selectAll;
        public bool IsUserAction { get; set; }

        public ComboBoxSelectAll()
        {
            DefaultStyleKey = typeof(ComboBoxSelectAll);
            IsUserAction = true;
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template part may be missing, so every later use in this method is guarded
            // against null.
            selectAll = GetTemplateChild("SelectAllControl") as CheckBox;
            if (selectAll != null)
            {
                selectAll.Checked += new RoutedEventHandler(selectAll_Checked);
                selectAll.Unchecked += new RoutedEventHandler(selectAll_Unchecked);
            }
            if (Items != null && Items.Count > 0)
            {
                if (selectAll != null)
                {
                    selectAll.Visibility = Visibility.Visible;
                }

                // The box starts checked only when every item's IsChecked is true. For example,
                // three items with one unchecked leave it unchecked. Each item is read as a
                // MultiValidValueParameterControl.Data.
                bool isSelected = true;
                foreach (var item in Items)
                {
                    var data = item as MultiValidValueParameterControl.Data;
                    if (!data.IsChecked)
                    {
                        isSelected = false;
                    }

                }
                if (selectAll != null)
                {
                    // The handlers were attached just above, so a change made here can already
                    // raise this control's Checked or Unchecked event.
                    selectAll.IsChecked = isSelected;
                }
            }
            else
            {
                if (selectAll != null)
                {
                    selectAll.Visibility = Visibility.Collapsed;
                }
            }
        }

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
        /// Needs the template to have been applied and the check box found, because selectAll is
        /// used without a null check. It acts only when the box is currently checked, and it clears
        /// IsUserAction before unchecking so the forwarded Unchecked event sees it as false.
        /// </summary>
        public void UnSelect()
        {
            bool? isChecked = selectAll.IsChecked;
            if (isChecked.HasValue)
            {
                if (this.selectAll.IsChecked.Value)
                {
                    IsUserAction = false;
                    selectAll.IsChecked = false;
                }
            }
        }
        /// <summary>
        /// Unlike UnSelect, this leaves IsUserAction unchanged, so the forwarded Checked event
        /// carries whatever value the flag already had.
        /// </summary>
        public void SelectAll()
        {
            selectAll.IsChecked = true;
        }
    }
}
